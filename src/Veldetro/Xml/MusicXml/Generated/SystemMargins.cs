/*
 * Pairs the optional left-margin and right-margin children of system-margins; either may be null
 * when it is absent from the input.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class SystemMargins : MXml
    {
        [MusicXmlContent("left-margin")]
        public LeftMargin LeftMargin { get; set; }

        [MusicXmlContent("right-margin")]
        public RightMargin RightMargin { get; set; }

    }
}
