using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>One string of a scordatura retuning; its content is not read.</summary>
public class Accord : MXml { }
