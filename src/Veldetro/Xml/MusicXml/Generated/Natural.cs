using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Marks a harmonic as natural; only its presence is read.</summary>
public class Natural : MXml { }
