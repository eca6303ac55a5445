/*
 * Gives the pitch of one staff line through step, alter and octave children.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class StaffTuning : MXml
    {
        [MusicXmlContent("tuning-step")]
        public TuningStep TuningStep { get; set; }

        [MusicXmlContent("tuning-alter")]
        public TuningAlter TuningAlter { get; set; }

        [MusicXmlContent("tuning-octave")]
        public TuningOctave TuningOctave { get; set; }

        [ApiDocs("Indicates the staff line for this tuning, numbered from bottom to top."), MusicXmlAttribute("line")]
        public uint Line { get; set; }

    }
}
