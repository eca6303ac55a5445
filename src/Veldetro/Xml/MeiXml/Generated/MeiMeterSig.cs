/*
 * Stores a meter signature's five attributes as strings, with no content children.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMeterSig : MeiXml
    {

        /// <summary>
        /// count and unit are not parsed, so a count such as "3+2" is kept whole rather than
        /// summed.
        /// </summary>
        [MusicXmlAttribute("count")]
        public string CountAttr { get; set; }


        [MusicXmlAttribute("unit")]
        public string UnitAttr { get; set; }


        [MusicXmlAttribute("form")]
        public string FormAttr { get; set; }


        [MusicXmlAttribute("sym")]
        public string SymAttr { get; set; }


        [MusicXmlAttribute("rend")]
        public string RendAttr { get; set; }



    }
}
