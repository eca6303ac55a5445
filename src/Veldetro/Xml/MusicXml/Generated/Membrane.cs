using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A membrane percussion pictogram; its content is not read.</summary>
public class Membrane : MXml { }
