/*
 * Models a transposition as four optional single child elements plus an id and a staff number,
 * with no logic of its own.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Generated;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Transpose : MXml {

        [MusicXmlContent("diatonic")]
        public Diatonic Diatonic { get; set; }

        [MusicXmlContent("chromatic")]
        public Chromatic Chromatic { get; set; }

        [MusicXmlContent("octave-change")]
        public OctaveChange OctaveChange { get; set; }

        /// <summary>
        /// With no using System in this file, Double here is not System.Double but the type of that
        /// name reached through this file's namespace or imports.
        /// </summary>
        [MusicXmlContent("double")]
        public Double Double { get; set; }

        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [MusicXmlAttribute("number")]
        [ApiDocs("Allows a transposition to apply to only the specified staff in the part. If absent, the transposition applies to all staves in the part. Per-staff transposition is most often used in parts that represent multiple instruments.")]
        public uint? Number { get; set; }
    }
}
