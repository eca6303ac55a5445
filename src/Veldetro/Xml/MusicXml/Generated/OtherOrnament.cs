using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An ornament not covered by other elements; only its presence is read.</summary>
public class OtherOrnament : MXml { }
