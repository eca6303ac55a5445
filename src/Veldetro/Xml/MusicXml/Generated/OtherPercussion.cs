using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A percussion pictogram not covered by other elements; its content is not read.</summary>
public class OtherPercussion : MXml { }
