using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Horizontal layout of a measure; its content is not read.</summary>
public class MeasureLayout : MXml { }
