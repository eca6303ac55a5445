using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A metal percussion pictogram; its content is not read.</summary>
public class Metal : MXml { }
