using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A technical mark not covered by other elements; its content is not read.</summary>
public class OtherTechnical : MXml { }
