using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The default music font; its content is not read.</summary>
public class MusicFont : MXml { }
