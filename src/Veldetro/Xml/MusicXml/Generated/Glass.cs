using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A glass percussion pictogram; its content is not read.</summary>
public class Glass : MXml { }
