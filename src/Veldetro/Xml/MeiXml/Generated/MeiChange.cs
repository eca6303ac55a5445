/*
 * Groups an n attribute with three single children, respStmt, changeDesc and date; each child
 * property starts null, so a reader dereferencing them needs a null check.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiChange : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string? NAttr { get; set; }

        [MusicXmlContent("respStmt")]
        public MeiRespStmt RespStmt { get; set; }

        [MusicXmlContent("changeDesc")]
        public MeiChangeDesc ChangeDesc { get; set; }

        [MusicXmlContent("date")]
        public MeiDate Date { get; set; }
    }
}
