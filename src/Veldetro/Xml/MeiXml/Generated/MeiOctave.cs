/*
 * Maps an octave element's attributes to unparsed strings and keeps at most one child under the
 * #comment node name.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiOctave : MeiXml
    {
        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        /// <summary>
        /// The span can be given by element ids here or by tstamp and tstamp2. The class stores
        /// both sets as given and resolves neither.
        /// </summary>
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("dis")]
        public string DisAttr { get; set; }

        [MusicXmlAttribute("dis.place")]
        public string DisPlaceAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        [MusicXmlContent("#comment")]
        public MeiComment Comment { get; set; }
    }
}
