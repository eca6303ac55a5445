using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An arpeggiate sign on a chord; only its presence is read.</summary>
public class Arpeggiate : MXml { }
