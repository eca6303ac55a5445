using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>One dot of the normal note type in a time modification; only the count is read.</summary>
public class NormalDot : MXml { }
