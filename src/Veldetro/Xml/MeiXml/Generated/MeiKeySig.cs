/*
 * Describes a key signature through five string attributes plus a list of MeiKeyAccid children for
 * accidentals given one by one.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiKeySig : MeiXml
    {

        [MusicXmlAttribute("pname")]
        public string PnameAttr { get; set; }


        [MusicXmlAttribute("mode")]
        public string ModeAttr { get; set; }


        [MusicXmlAttribute("sig")]
        public string SigAttr { get; set; }


        [MusicXmlAttribute("accid")]
        public string AccidAttr { get; set; }


        [MusicXmlAttribute("sig.showchange")]
        public string SigShowchangeAttr { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so a signature with no keyAccid children can
        /// be looped over without a null check unless null is assigned.
        /// </summary>
        [MusicXmlContent("keyAccid")]
        public List<MeiKeyAccid> KeyAccid { get; set; } = new List<MeiKeyAccid>();


    }
}
