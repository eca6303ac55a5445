using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A functional chord symbol (deprecated in 4.0); its content is not read.</summary>
public class Function : MXml { }
