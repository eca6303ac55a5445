using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Appearance of one staff line; its content is not read.</summary>
public class LineDetail : MXml { }
