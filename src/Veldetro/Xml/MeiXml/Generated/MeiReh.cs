/*
 * Maps a reh element: tstamp, place and staff as unparsed strings, plus one rend child that is
 * null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiReh : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlContent("rend")]
        public MeiRend Rend { get; set; }
    }
}
