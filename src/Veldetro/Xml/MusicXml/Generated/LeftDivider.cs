using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The left system divider mark; its content is not read.</summary>
public class LeftDivider : MXml { }
