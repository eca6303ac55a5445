/*
 * Joins the meiHead tree with the music tree, alongside namespace and meiversion attributes kept
 * as strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMei : MeiXml
    {

        [MusicXmlAttribute("xmlns")]
        public string XmlnsAttr { get; set; }


        [MusicXmlAttribute("meiversion")]
        public string MeiversionAttr { get; set; }


        /// <summary>
        /// The xlink prefix is part of the tag string itself, so the name is matched with its colon
        /// rather than split into prefix and local name.
        /// </summary>
        [MusicXmlAttribute("xmlns:xlink")]
        public string XmlnsXlinkAttr { get; set; }

        [MusicXmlContent("meiHead")]
        public MeiMeiHead MeiHead { get; set; }

        [MusicXmlContent("music")]
        public MeiMusic Music { get; set; }

    }
}
