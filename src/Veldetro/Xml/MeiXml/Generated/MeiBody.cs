/*
 * Wraps one mdiv child, which stays null until assigned.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBody : MeiXml
    {
        [MusicXmlContent("mdiv")]
        public MeiMdiv Mdiv { get; set; }
    }
}
