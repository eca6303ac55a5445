using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The first note of a swing ratio; its content is not read.</summary>
public class First : MXml { }
