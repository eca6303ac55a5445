using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The fp (forte-piano) dynamic.</summary>
public class Fp : MXml { }
