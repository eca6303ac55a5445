using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Formatted display of the part abbreviation; its content is not read.</summary>
public class PartAbbreviationDisplay : MXml { }
