using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The mf (mezzo-forte) dynamic.</summary>
public class Mf : MXml { }
