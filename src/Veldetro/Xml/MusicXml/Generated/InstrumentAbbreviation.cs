using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The short name of a score instrument; its content is not read.</summary>
public class InstrumentAbbreviation : MXml { }
