using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An XLink to another document or element; its content is not read.</summary>
public class Link : MXml { }
