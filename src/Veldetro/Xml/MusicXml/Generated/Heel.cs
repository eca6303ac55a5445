using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A heel mark for organ pedalling; only its presence is read.</summary>
public class Heel : MXml { }
