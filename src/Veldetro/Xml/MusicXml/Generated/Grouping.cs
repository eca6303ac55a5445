using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// Number is a string here, not a uint? as in Glissando, so non-numeric tokens are kept. A null
    /// Number stands for the documented default of 1.
    /// </summary>
    public class Grouping : MXml
    {
        /// <summary>
        /// Indicates if this is a single-note grouping, or the start or stop of a multi-note grouping.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates if this is a single-note grouping, or the start or stop of a multi-note grouping.")]
        public string Type { get; set; }

        /// <summary>
        /// Specifies an ID that is unique to the entire document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Distinguishes which &lt;grouping&gt; elements are in which hierarchy.
        /// </summary>
        [MusicXmlAttribute("member-of")]
        [ApiDocs("Distinguishes which &lt;grouping&gt; elements are in which hierarchy.")]
        public string MemberOf { get; set; }

        /// <summary>
        /// Distinguishes between various overlapping and hierarchical groupings. The default value is 1.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes between various overlapping and hierarchical groupings. The default value is 1.")]
        public string Number { get; set; }

        /// <summary>
        /// Holds each feature child. The list starts empty, so an element without features gives a
        /// count of zero, not null.
        /// </summary>
        [MusicXmlContent("feature")]
        public List<Feature> Feature { get; set; } = new List<Feature>();
    }
}
