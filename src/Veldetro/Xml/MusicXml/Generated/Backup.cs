using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // The backup and forward elements are required to coordinate
    // multiple voices in one part, including music on multiple
    // staves. The backup type is generally used to move between
    // voices and staves. Thus the backup element does not include
    // voice or staff elements. Duration values should always be positive,
    // and should not cross measure boundaries or mid-measure changes in the
    // divisions value.
    public class Backup : MXml
    {
        /// <summary>
        /// The duration counts in the current divisions. With divisions 4, a duration of 8 moves
        /// the position back two quarter notes.
        /// </summary>
        [MusicXmlContent("duration")]
        public Duration Duration { get; set; }
        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }
        [MusicXmlContent("level")]
        public Level Level { get; set; }
    }
}
