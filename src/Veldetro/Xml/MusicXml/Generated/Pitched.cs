/*
 * Holds a pitched element's text plus an optional smufl string that picks a glyph variant. Both
 * are stored without any check.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Pitched : MXml {
        [MusicXmlContent("#text")] public string Value { get; set; }
        [MusicXmlAttribute("smufl")]
        [ApiDocs("Distinguishes different SMuFL glyphs for a particular pictogram within the <a href='https://www.w3.org/2021/03/smufl14/tables/tuned-mallet-percussion-pictograms.html'>Tuned mallet percussion pictograms</a> range.")]
        public string Smufl { get; set; }
    }
}
