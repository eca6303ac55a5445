/*
 * Represents a MusicXML bookmark that names a point in the document; it has no text content, only
 * four attributes stored as given.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Bookmark: MXml
  {
    [MusicXmlAttribute("id")]
    [ApiDocs("The identifier for this bookmark, unique within this document.")]
    public string Id { get; set; }
    
    /// <summary>
    /// Element and Position work as a pair: Element note with Position 3 targets the third note
    /// inside the next sibling. Positions start at 1, and the uint type keeps negative values out,
    /// though 0 still fits the type.
    /// </summary>
    [MusicXmlAttribute("element")]
    [ApiDocs("The element attribute specifies an element type for a descendant of the next sibling element that is not a &lt;link&gt; or &lt;bookmark&gt; element. When not present, the &lt;bookmark&gt; or &lt;link&gt; element refers to the next sibling element in the MusicXML file.")]
    public string Element { get; set; }
    
    [MusicXmlAttribute("name")]
    [ApiDocs("The name for this bookmark.")]
    public string Name { get; set; }
    
    [MusicXmlAttribute("position")]
    [ApiDocs("The position attribute specifies the position of the descendant element specified by the element attribute, where the first position is 1. The position attribute is ignored if the element attribute is not present.<br><br>For instance, an element value of 'beam' and a position value of '2' defines the &lt;link&gt; or &lt;bookmark&gt; to refer to the second beam descendant of the next sibling element that is not a &lt;link&gt; or &lt;bookmark&gt; element. This is equivalent to an XPath test of [.//beam[2]] done in the context of the sibling element.")]
    public uint? Position { get; set; }
    
  }
}
