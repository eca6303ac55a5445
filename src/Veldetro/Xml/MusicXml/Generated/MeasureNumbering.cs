using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>How measure numbers are shown; its content is not read.</summary>
public class MeasureNumbering : MXml { }
