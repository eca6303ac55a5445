using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// One verse of lyrics under a note or chord, made of syl children.
    /// </summary>
    public class MeiVerse : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlContent("syl")]
        public List<MeiSyl> Syl { get; set; } = new List<MeiSyl>();
    }
}
