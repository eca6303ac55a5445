/*
 * Marks a timpani indication whose only data is an optional SMuFL stylistic-alternate name string.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Timpani : MXml {

        [MusicXmlAttribute("smufl")]
        [ApiDocs("Distinguishes different SMuFL stylistic alternates.")]
        public string Smufl { get; set; }
    }
}
