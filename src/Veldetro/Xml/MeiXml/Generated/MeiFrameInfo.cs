/*
 * Groups four single children, startTime, frameType, referenceKey and referenceValue, each its own
 * class; all start null, and no check here links the key to the value.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiFrameInfo : MeiXml
    {
        [MusicXmlContent("startTime")]
        public MeiStartTime StartTime { get; set; }

        [MusicXmlContent("frameType")]
        public MeiFrameType FrameType { get; set; }

        [MusicXmlContent("referenceKey")]
        public MeiReferenceKey ReferenceKey { get; set; }

        [MusicXmlContent("referenceValue")]
        public MeiReferenceValue ReferenceValue { get; set; }
    }
}
