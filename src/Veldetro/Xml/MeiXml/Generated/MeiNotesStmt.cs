using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Holds a single annot child; it stays null when the element has none.
    /// </summary>
    public class MeiNotesStmt : MeiXml
    {
        [MusicXmlContent("annot")]
        public MeiAnnot Annot { get; set; }
    }
}
