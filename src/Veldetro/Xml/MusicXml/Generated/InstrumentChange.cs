using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A change of virtual instrument sound; its content is not read.</summary>
public class InstrumentChange : MXml { }
