/*
 * Maps a score element: one optional scoreDef, then sections and endings in two separate lists
 * that start empty. These properties therefore do not hold how sections and endings interleave.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiScore : MeiXml
    {
        [MusicXmlContent("scoreDef")]
        public MeiScoreDef ScoreDef { get; set; }

        [MusicXmlContent("section")]
        public System.Collections.Generic.List<MeiSection> Section { get; set; } = new System.Collections.Generic.List<MeiSection>();

        [MusicXmlContent("ending")]
        public System.Collections.Generic.List<MeiEnding> Ending { get; set; } = new System.Collections.Generic.List<MeiEnding>();
    }
}
