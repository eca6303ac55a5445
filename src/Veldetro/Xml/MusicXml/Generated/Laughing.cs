using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A laughed lyric; only its presence is read.</summary>
public class Laughing : MXml { }
