/*
 * Holds the attributes of one hairpin element as plain string properties, each tagged through
 * MusicXmlAttribute with its name in the markup. Nothing is parsed or checked, so any value,
 * including null or empty, is kept as given.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiHairpin : MeiXml
    {

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }


        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }


        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }


        [MusicXmlAttribute("form")]
        public string FormAttr { get; set; }


        [MusicXmlAttribute("vgrp")]
        public string VgrpAttr { get; set; }


        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }


        [MusicXmlAttribute("opening")]
        public string OpeningAttr { get; set; }


        /// <summary>
        /// Both ids stay raw strings; nothing here checks that they name existing elements or that
        /// endid follows startid.
        /// </summary>
        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }


        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }



    }
}
