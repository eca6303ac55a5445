/*
 * Holds eight string attributes of a mordent element and no content children, placing it through
 * tstamp and staff or through startid.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMordent : MeiXml
    {

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }


        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }


        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }


        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }


        [MusicXmlAttribute("form")]
        public string FormAttr { get; set; }


        /// <summary>
        /// accidupper and accidlower are separate raw strings; nothing here requires either one to
        /// be set.
        /// </summary>
        [MusicXmlAttribute("accidupper")]
        public string AccidupperAttr { get; set; }


        [MusicXmlAttribute("accidlower")]
        public string AccidlowerAttr { get; set; }


        /// <summary>
        /// long is a string like every other attribute here, so a value such as "true" is not
        /// turned into a bool.
        /// </summary>
        [MusicXmlAttribute("long")]
        public string LongAttr { get; set; }
    }
}
