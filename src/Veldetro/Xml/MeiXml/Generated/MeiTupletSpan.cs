/*
 * Binds an MEI tupletSpan control event: where it starts and ends, by element ids or by
 * timestamps, which staff it sits on, and its num/numbase ratio, all as unparsed strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Tuplet given as a control event between startid and endid.
    /// </summary>
    public class MeiTupletSpan : MeiXml
    {
        /// <summary>
        /// Start timestamp; tstamp2 gives the end, as an alternative to locating the span by
        /// startid and endid.
        /// </summary>
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        /// <summary>
        /// Each locating attribute stays null when the element omits it; nothing here requires
        /// either scheme to be present.
        /// </summary>
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("num")]
        public string NumAttr { get; set; }

        [MusicXmlAttribute("numbase")]
        public string NumbaseAttr { get; set; }
    }
}
