/*
 * Wraps one p child, null until assigned.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiChangeDesc : MeiXml
    {
        [MusicXmlContent("p")]
        public MeiP P { get; set; }
    }
}
