using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Creators, rights and encoding of the score; its content is not read.</summary>
public class Identification : MXml { }
