/*
 * Stores a measure rest's ploc, oloc, dur and visible attributes as four unparsed strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMRest : MeiXml
    {

        [MusicXmlAttribute("ploc")]
        public string PlocAttr { get; set; }


        [MusicXmlAttribute("oloc")]
        public string OlocAttr { get; set; }


        /// <summary>
        /// dur and visible stay text; nothing here turns them into numbers or booleans, so "4" and
        /// "true" are kept as written.
        /// </summary>
        [MusicXmlAttribute("dur")]
        public string DurAttr { get; set; }


        [MusicXmlAttribute("visible")]
        public string VisibleAttr { get; set; }



    }
}
