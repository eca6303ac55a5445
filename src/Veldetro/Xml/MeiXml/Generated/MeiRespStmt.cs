/*
 * Maps a respStmt element in which persName and name children may both repeat. Each kind has its
 * own list that starts empty, so these properties do not hold the order between the two kinds.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiRespStmt : MeiXml
    {
        [MusicXmlContent("persName")]
        public System.Collections.Generic.List<MeiPersName> PersName { get; set; } = new System.Collections.Generic.List<MeiPersName>();

        [MusicXmlContent("name")]
        public System.Collections.Generic.List<MeiName> Name { get; set; } = new System.Collections.Generic.List<MeiName>();
    }
}
