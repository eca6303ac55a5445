/*
 * Holds one optional symbol attribute as a string, null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiGrpSym : MeiXml
    {
        [MusicXmlAttribute("symbol")]
        public string? SymbolAttr { get; set; }
    }
}
