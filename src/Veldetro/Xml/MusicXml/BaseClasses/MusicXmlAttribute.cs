/*
 * Property attributes naming the XML tags a property binds to: MusicXmlContentAttribute for child
 * elements or #text, and MusicXmlAttributeAttribute for XML attributes. Both share the base that
 * stores the names.
 */
namespace Veldetro.Xml.MusicXml.BaseClasses;

[AttributeUsage(
    AttributeTargets.Property)]
public abstract class MusicXmlAttribute: Attribute
{
    protected MusicXmlAttribute(string[] tag)
    {
        // ToArray copies the array, so later changes to the caller's array don't reach
        // XmlTagNames.
        this.XmlTagNames = tag.ToArray();
    }

    public string[] XmlTagNames { get; }
}

[AttributeUsage(
    AttributeTargets.Property)]
public class MusicXmlContentAttribute : MusicXmlAttribute
{
    public MusicXmlContentAttribute(params string[] tag): base(tag)
    {
    }
}

[AttributeUsage(
    AttributeTargets.Property)]
public class MusicXmlAttributeAttribute : MusicXmlAttribute
{
    public MusicXmlAttributeAttribute(params string[] tag): base(tag)
    {
    }
}
