using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The default language of a lyric line; its content is not read.</summary>
public class LyricLanguage : MXml { }
