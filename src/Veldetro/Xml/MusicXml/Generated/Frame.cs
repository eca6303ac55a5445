using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A fret diagram for a chord symbol; its content is not read.</summary>
public class Frame : MXml { }
