using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A mute used while playing a note; its content is not read.</summary>
public class Mute : MXml { }
