/*
 * Keeps part-group and score-part children in one MXml list, so their mixed order survives.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PartList : MXml {
        [MusicXmlContent("part-group", "score-part")] public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
