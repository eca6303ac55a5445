/*
 * Groups the settings for one staff: optional single children for type, line count, capo and size;
 * repeated line-detail and staff-tuning children; and attributes for numbering and printing.
 * Absent single children stay null. The two lists start empty, so entries can be appended without
 * a null check.
 */
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class StaffDetails : MXml
    {
        [MusicXmlContent("staff-type")]
        public StaffType StaffType { get; set; }

        [MusicXmlContent("staff-lines")]
        public StaffLines StaffLines { get; set; }

        [MusicXmlContent("capo")]
        public Capo Capo { get; set; }

        [MusicXmlContent("staff-size")]
        public StaffSize StaffSize { get; set; }

        /// <summary>
        /// Null stands for staff 1.
        /// </summary>
        [ApiDocs("Specifies the staff number from top to bottom within the part. The value is 1 if not present."), MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified."), MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [ApiDocs("Controls whether or not spacing is left for an invisible note or object. It is used only if no note, dot, or lyric is being printed. The value is yes (leave spacing) if not specified."), MusicXmlAttribute("print-spacing")]
        public bool? PrintSpacing { get; set; }

        /// <summary>
        /// Free text; the numbers-or-letters choice is not checked here.
        /// </summary>
        [ApiDocs("Indicates whether to show tablature frets as numbers (0, 1, 2) or letters (a, b, c). It is numbers if not specified."), MusicXmlAttribute("show-frets")]
        public string ShowFrets { get; set; }

        /// <summary>
        /// Holds one entry per line-detail child.
        /// </summary>
        [MusicXmlContent("line-detail")]
        public List<LineDetail> LineDetail { get; set; } = new List<LineDetail>();

        /// <summary>
        /// Each entry tunes one staff line, and its Line property says which.
        /// </summary>
        [MusicXmlContent("staff-tuning")]
        public List<StaffTuning> StaffTuning { get; set; } = new List<StaffTuning>();

    }
}
