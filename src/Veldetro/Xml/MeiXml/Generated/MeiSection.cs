/*
 * Maps a section element whose children are sorted into one list per kind: measure, sb, pb, nested
 * section, ending, scoreDef and staffDef. Expansion and choice are single children.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiSection : MeiXml
    {
        /// <summary>
        /// Only one expansion and one choice fit, while every other child kind may repeat.
        /// </summary>
        [MusicXmlContent("expansion")]
        public MeiExpansion Expansion { get; set; }

        [MusicXmlContent("choice")]
        public MeiChoice Choice { get; set; }

        /// <summary>
        /// Because each kind has its own list, these properties do not record where, for example, a
        /// pb falls between two measures.
        /// </summary>
        [MusicXmlContent("measure")]
        public System.Collections.Generic.List<MeiMeasure> Measure { get; set; } = new System.Collections.Generic.List<MeiMeasure>();

        [MusicXmlContent("sb")]
        public System.Collections.Generic.List<MeiSb> Sb { get; set; } = new System.Collections.Generic.List<MeiSb>();

        [MusicXmlContent("pb")]
        public System.Collections.Generic.List<MeiPb> Pb { get; set; } = new System.Collections.Generic.List<MeiPb>();

        /// <summary>
        /// Sections nest to any depth through this list, and each new section starts with its own
        /// empty lists.
        /// </summary>
        [MusicXmlContent("section")]
        public System.Collections.Generic.List<MeiSection> Section { get; set; } = new System.Collections.Generic.List<MeiSection>();

        [MusicXmlContent("ending")]
        public System.Collections.Generic.List<MeiEnding> Ending { get; set; } = new System.Collections.Generic.List<MeiEnding>();

        [MusicXmlContent("scoreDef")]
        public System.Collections.Generic.List<MeiScoreDef> ScoreDef { get; set; } = new System.Collections.Generic.List<MeiScoreDef>();

        [MusicXmlContent("staffDef")]
        public System.Collections.Generic.List<MeiStaffDef> StaffDef { get; set; } = new System.Collections.Generic.List<MeiStaffDef>();
    }
}
