/*
 * Pairs three string attributes with two content slots, one nested fb element and the element's
 * own text, both null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiHarm : MeiXml
    {

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }


        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }


        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }


        [MusicXmlContent("fb")]
        public MeiFb Fb { get; set; }


        /// <summary>
        /// Tagged "#text" rather than an element name, so it holds the text content beside the fb
        /// child.
        /// </summary>
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }



    }
}
