using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The number of instruments in a part; only its presence is read.</summary>
public class Instruments : MXml { }
