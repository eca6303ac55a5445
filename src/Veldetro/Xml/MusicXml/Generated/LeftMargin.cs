using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A left margin in tenths; its content is not read.</summary>
public class LeftMargin : MXml { }
