using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Editorial footnote text; only its presence is read.</summary>
public class Footnote : MXml { }
