using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Editorial level of an element; only its presence is read.</summary>
public class Level : MXml { }
