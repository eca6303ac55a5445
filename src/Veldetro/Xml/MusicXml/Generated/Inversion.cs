using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The inversion of a chord symbol; its content is not read.</summary>
public class Inversion : MXml { }
