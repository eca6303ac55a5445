using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The fz (forzando) dynamic.</summary>
public class Fz : MXml { }
