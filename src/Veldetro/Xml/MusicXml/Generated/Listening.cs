using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Listening hints for a measure or direction; its content is not read.</summary>
public class Listening : MXml { }
