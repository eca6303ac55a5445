using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Title statement; titles and responsibility entries start as empty lists.
    /// </summary>
    public class MeiTitleStmt : MeiXml
    {
        [MusicXmlContent("title")]
        public List<MeiTitle> Title { get; set; } = new List<MeiTitle>();

        [MusicXmlContent("composer")]
        public List<MeiComposer> Composer { get; set; } = new List<MeiComposer>();

        [MusicXmlContent("respStmt")]
        public List<MeiRespStmt> RespStmt { get; set; } = new List<MeiRespStmt>();
    }
}
