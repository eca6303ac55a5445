using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An image shown in a direction; only its presence is read.</summary>
public class Image : MXml { }
