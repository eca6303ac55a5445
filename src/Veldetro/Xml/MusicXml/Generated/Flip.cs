using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A flip technical mark for brass; only its presence is read.</summary>
public class Flip : MXml { }
