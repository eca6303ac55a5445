using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The mp (mezzo-piano) dynamic.</summary>
public class Mp : MXml { }
