/*
 * Maps a rest element. Every attribute is kept as an unparsed string, including numeric ones such
 * as dots and dur.ppq, and no child content is mapped.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiRest : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        [MusicXmlAttribute("dur")]
        public string DurAttr { get; set; }

        [MusicXmlAttribute("ploc")]
        public string PlocAttr { get; set; }

        [MusicXmlAttribute("oloc")]
        public string OlocAttr { get; set; }

        /// <summary>
        /// The gestural duration sits beside the written one in DurAttr, and nothing here keeps
        /// them in agreement.
        /// </summary>
        [MusicXmlAttribute("dur.ges")]
        public string DurGesAttr { get; set; }

        [MusicXmlAttribute("fermata")]
        public string FermataAttr { get; set; }

        [MusicXmlAttribute("dots")]
        public string DotsAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("dots.ges")]
        public string DotsGesAttr { get; set; }

        [MusicXmlAttribute("dur.ppq")]
        public string DurPpqAttr { get; set; }
    }
}
