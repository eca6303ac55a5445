using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Listening hints for a note; only its presence is read.</summary>
public class Listen : MXml { }
