/*
 * Groups the children of a pubStmt element. Each optional child is one object that starts as null,
 * except respStmt, which may repeat and so sits in a list.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPubStmt : MeiXml
    {
        [MusicXmlContent("availability")]
        public MeiAvailability Availability { get; set; }

        [MusicXmlContent("pubPlace")]
        public MeiPubPlace PubPlace { get; set; }

        [MusicXmlContent("date")]
        public MeiDate Date { get; set; }

        [MusicXmlContent("publisher")]
        public MeiPublisher Publisher { get; set; }

        /// <summary>
        /// Starts empty, so loops over it need no null check.
        /// </summary>
        [MusicXmlContent("respStmt")]
        public System.Collections.Generic.List<MeiRespStmt> RespStmt { get; set; } = new System.Collections.Generic.List<MeiRespStmt>();
    }
}
