using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A hummed lyric; only its presence is read.</summary>
public class Humming : MXml { }
