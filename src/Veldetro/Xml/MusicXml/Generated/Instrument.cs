using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Which score instrument plays a note; its content is not read.</summary>
public class Instrument : MXml { }
