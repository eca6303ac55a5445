using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The Haydn ornament; its content is not read.</summary>
public class Haydn : MXml { }
