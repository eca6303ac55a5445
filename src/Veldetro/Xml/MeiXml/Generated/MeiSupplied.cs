using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Editorially supplied content; only notes and rests are mapped.
    /// </summary>
    public class MeiSupplied : MeiXml
    {
        [MusicXmlAttribute("reason")]
        public string ReasonAttr { get; set; }

        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new List<MeiNote>();

        [MusicXmlContent("rest")]
        public List<MeiRest> Rest { get; set; } = new List<MeiRest>();
    }
}
