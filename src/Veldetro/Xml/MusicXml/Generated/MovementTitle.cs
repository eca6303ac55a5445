/*
 * Binds a MusicXML movement-title element, storing its text content unchanged in one string
 * property.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The title of a movement.</summary>
public class MovementTitle : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("The movement title as written.")]
    public string Value { get; set; }
}
