/*
 * Holds plist and type as nullable strings; plist stays one raw string and is not split into ids.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiExpansion : MeiXml
    {
        [MusicXmlAttribute("plist")]
        public string? PlistAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }
    }
}
