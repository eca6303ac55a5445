/*
 * Holds one part of a partwise score: an Id meant to match a score-part, which nothing here
 * checks, and that part's measures in order, starting as an empty list.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PartPartwise : MXml {
        [MusicXmlAttribute("id")]
        [ApiDocs("An IDREF back to a &lt;score-part&gt; element within the &lt;part-list&gt; element.")]
        public string Id { get; set; }
        [MusicXmlContent("measure")] public List<MeasurePartwise> Measure { get; set; } = new List<MeasurePartwise>();
    }
}
