using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The millimeters part of the scaling; its content is not read.</summary>
public class Millimeters : MXml { }
