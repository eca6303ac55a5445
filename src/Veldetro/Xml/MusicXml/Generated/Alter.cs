using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The chromatic alteration of a pitch; its content is not read.</summary>
public class Alter : MXml { }
