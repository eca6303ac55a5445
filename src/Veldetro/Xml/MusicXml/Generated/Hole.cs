using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A hole mark for woodwinds and harmonica; only its presence is read.</summary>
public class Hole : MXml { }
