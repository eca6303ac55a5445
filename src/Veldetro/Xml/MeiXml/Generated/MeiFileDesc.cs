/*
 * Groups single titleStmt, pubStmt and sourceDesc children; each starts null, so none is created
 * automatically with the parent.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiFileDesc : MeiXml
    {
        [MusicXmlContent("titleStmt")]
        public MeiTitleStmt TitleStmt { get; set; }

        [MusicXmlContent("pubStmt")]
        public MeiPubStmt PubStmt { get; set; }

        [MusicXmlContent("sourceDesc")]
        public MeiSourceDesc SourceDesc { get; set; }
    }
}
