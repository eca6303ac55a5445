/*
 * Holds one optional slash attribute as a string, null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBeatRpt : MeiXml
    {
        [MusicXmlAttribute("slash")]
        public string? SlashAttr { get; set; }
    }
}
