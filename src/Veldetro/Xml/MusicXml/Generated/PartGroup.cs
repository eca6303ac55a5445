using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Starts or stops a group of parts in the part list; its content is not read.</summary>
public class PartGroup : MXml { }
