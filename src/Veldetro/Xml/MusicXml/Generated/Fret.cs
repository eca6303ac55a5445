using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A fret number in tablature; only its presence is read.</summary>
public class Fret : MXml { }
