/*
 * Maps an MEI staffDef element. Attribute properties hold the raw strings of the staff number,
 * line count, clef, key and meter. Content properties hold a single child object each for label,
 * labelAbbr, instrDef, clef, keySig and meterSig.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Staff definition; clef, key and meter come as attributes or as child elements, not reconciled.
    /// </summary>
    public class MeiStaffDef : MeiXml
    {
        /// <summary>
        /// No value is parsed here, so callers convert n, lines and meter strings to numbers
        /// themselves.
        /// </summary>
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlAttribute("lines")]
        public string LinesAttr { get; set; }

        /// <summary>
        /// Clef shape and line arrive as two separate attributes; a caller pairs them with each
        /// other.
        /// </summary>
        [MusicXmlAttribute("clef.shape")]
        public string ClefShapeAttr { get; set; }

        [MusicXmlAttribute("clef.line")]
        public string ClefLineAttr { get; set; }

        [MusicXmlAttribute("key.sig")]
        public string KeySigAttr { get; set; }

        [MusicXmlAttribute("key.mode")]
        public string KeyModeAttr { get; set; }

        /// <summary>
        /// Meter count and unit are separate strings; 3/4 time gives meter.count "3" and meter.unit
        /// "4".
        /// </summary>
        [MusicXmlAttribute("meter.count")]
        public string MeterCountAttr { get; set; }

        [MusicXmlAttribute("meter.unit")]
        public string MeterUnitAttr { get; set; }

        [MusicXmlContent("label")]
        public MeiLabel Label { get; set; }

        [MusicXmlContent("labelAbbr")]
        public MeiLabelAbbr LabelAbbr { get; set; }

        [MusicXmlContent("instrDef")]
        public MeiInstrDef InstrDef { get; set; }

        [MusicXmlContent("clef")]
        public MeiClef Clef { get; set; }

        [MusicXmlContent("keySig")]
        public MeiKeySig KeySig { get; set; }

        [MusicXmlContent("meterSig")]
        public MeiMeterSig MeterSig { get; set; }
    }
}
