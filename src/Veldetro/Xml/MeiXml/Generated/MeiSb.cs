/*
 * Maps an sb element that carries only a type attribute, kept as a string, and no children.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiSb : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }
    }
}
