/*
 * Holds six nullable string attributes, type, staff, startid, endid, func and lform, with no child
 * content; values are kept as raw text, and none is parsed or validated in this class.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBracketSpan : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string? StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string? EndidAttr { get; set; }

        [MusicXmlAttribute("func")]
        public string? FuncAttr { get; set; }

        [MusicXmlAttribute("lform")]
        public string? LformAttr { get; set; }
    }
}
