/*
 * Models a tie element as three optional string attributes on an MXml node; each property stays
 * null when its attribute is absent, and no value is checked here.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Tie : MXml {

        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates if this is the start or stop of the tie.")]
        public string? Type { get; set; }

        [MusicXmlAttribute("time-only")]
        [ApiDocs("Indicates which particular times to apply a &lt;tie&gt; element through a repeated section.")]
        public string? TimeOnly { get; set; }

        [MusicXmlAttribute("orientation")]
        public string? Orientation { get; set; }
    }
}
