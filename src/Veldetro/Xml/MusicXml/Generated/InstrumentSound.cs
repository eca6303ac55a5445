using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The standard sound name of an instrument; its content is not read.</summary>
public class InstrumentSound : MXml { }
