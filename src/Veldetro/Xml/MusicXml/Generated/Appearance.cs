using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Default line widths, note sizes and distances; its content is not read.</summary>
public class Appearance : MXml { }
