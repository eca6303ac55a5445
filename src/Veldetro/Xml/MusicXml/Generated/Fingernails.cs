using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A fingernails technical mark; only its presence is read.</summary>
public class Fingernails : MXml { }
