using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An accidental inside display text; its content is not read.</summary>
public class AccidentalText : MXml { }
