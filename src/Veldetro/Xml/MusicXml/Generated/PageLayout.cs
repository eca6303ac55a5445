using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Page size and margins; its content is not read.</summary>
public class PageLayout : MXml { }
