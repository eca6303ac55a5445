using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The default font of a lyric line; its content is not read.</summary>
public class LyricFont : MXml { }
