/*
 * Maps a source element built from four optional single children, titleStmt, pubStmt, langUsage
 * and notesStmt, each null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiSource : MeiXml
    {
        [MusicXmlContent("titleStmt")]
        public MeiTitleStmt TitleStmt { get; set; }

        [MusicXmlContent("pubStmt")]
        public MeiPubStmt PubStmt { get; set; }

        [MusicXmlContent("langUsage")]
        public MeiLangUsage LangUsage { get; set; }

        [MusicXmlContent("notesStmt")]
        public MeiNotesStmt NotesStmt { get; set; }
    }
}
