using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Links a part instrument to a score instrument; its content is not read.</summary>
public class InstrumentLink : MXml { }
