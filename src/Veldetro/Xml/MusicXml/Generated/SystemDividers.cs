/*
 * Groups the optional left and right divider children of a system-dividers element; a missing
 * divider leaves its property null.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class SystemDividers : MXml
    {
        [MusicXmlContent("left-divider")]
        public LeftDivider LeftDivider { get; set; }

        [MusicXmlContent("right-divider")]
        public RightDivider RightDivider { get; set; }

    }
}
