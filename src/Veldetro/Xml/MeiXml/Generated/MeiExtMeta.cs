/*
 * Wraps one frames child, null until assigned.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiExtMeta : MeiXml
    {
        [MusicXmlContent("frames")]
        public MeiFrames Frames { get; set; }
    }
}
