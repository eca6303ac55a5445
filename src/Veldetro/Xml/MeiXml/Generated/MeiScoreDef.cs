/*
 * Maps a scoreDef element. Its meter, key, tempo, page and ppq attributes are kept as raw strings,
 * and its staffGrp, pgHead, keySig, meterSig and pgFoot children are each a single optional
 * object.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiScoreDef : MeiXml
    {
        /// <summary>
        /// Meter count and unit are two separate strings with no link enforced between them. They
        /// may also be set alongside the MeterSig child, and this class does not reconcile the two.
        /// </summary>
        [MusicXmlAttribute("meter.count")]
        public string MeterCountAttr { get; set; }

        [MusicXmlAttribute("meter.unit")]
        public string MeterUnitAttr { get; set; }

        /// <summary>
        /// Key data can appear both as the key.sig and key.mode attributes and as the KeySig child
        /// element. Both may be set at once, and neither overrides the other in this class.
        /// </summary>
        [MusicXmlAttribute("key.sig")]
        public string KeySigAttr { get; set; }

        [MusicXmlAttribute("key.mode")]
        public string KeyModeAttr { get; set; }

        [MusicXmlAttribute("meter.sym")]
        public string MeterSymAttr { get; set; }

        [MusicXmlAttribute("midi.bpm")]
        public string MidiBpmAttr { get; set; }

        /// <summary>
        /// Page sizes and margins stay strings in whatever form the source wrote them. Nothing
        /// converts or checks them.
        /// </summary>
        [MusicXmlAttribute("page.botmar")]
        public string PageBotmarAttr { get; set; }

        [MusicXmlAttribute("page.height")]
        public string PageHeightAttr { get; set; }

        [MusicXmlAttribute("page.leftmar")]
        public string PageLeftmarAttr { get; set; }

        [MusicXmlAttribute("page.rightmar")]
        public string PageRightmarAttr { get; set; }

        [MusicXmlAttribute("page.topmar")]
        public string PageTopmarAttr { get; set; }

        [MusicXmlAttribute("page.width")]
        public string PageWidthAttr { get; set; }

        /// <summary>
        /// Kept as text like the page sizes, so a caller must parse it before any arithmetic, as
        /// with dur.ppq on MeiNote and MeiRest.
        /// </summary>
        [MusicXmlAttribute("ppq")]
        public string PpqAttr { get; set; }

        [MusicXmlContent("staffGrp")]
        public MeiStaffGrp StaffGrp { get; set; }

        [MusicXmlContent("pgHead")]
        public MeiPgHead PgHead { get; set; }

        [MusicXmlContent("keySig")]
        public MeiKeySig KeySig { get; set; }

        [MusicXmlContent("meterSig")]
        public MeiMeterSig MeterSig { get; set; }

        [MusicXmlContent("pgFoot")]
        public MeiPgFoot PgFoot { get; set; }
    }
}
