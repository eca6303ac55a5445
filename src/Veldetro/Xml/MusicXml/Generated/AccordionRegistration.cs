using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An accordion registration symbol; its content is not read.</summary>
public class AccordionRegistration : MXml { }
