/*
 * Maps a pgFoot element with a single rend child, unlike MeiPgHead, which keeps a list of them.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPgFoot : MeiXml
    {
        [MusicXmlContent("rend")]
        public MeiRend Rend { get; set; }
    }
}
