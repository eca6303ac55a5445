/*
 * Maps an orig element whose only mapped child is a single expansion, null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiOrig : MeiXml
    {
        [MusicXmlContent("expansion")]
        public MeiExpansion Expansion { get; set; }
    }
}
