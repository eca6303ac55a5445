using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The p (piano) dynamic.</summary>
public class P : MXml { }
