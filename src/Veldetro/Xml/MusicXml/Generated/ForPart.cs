using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Per-part transposition in a concert score; its content is not read.</summary>
public class ForPart : MXml { }
