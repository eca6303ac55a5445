using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The n (niente) dynamic.</summary>
public class N : MXml { }
