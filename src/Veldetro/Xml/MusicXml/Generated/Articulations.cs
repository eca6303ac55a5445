/*
 * Groups a note's articulation marks into one list typed by the shared MXml base, plus an optional
 * document-wide id.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // Articulations and accents are grouped together here. 

    public class Articulations : MXml
    {
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// All seventeen element names feed this one list, which starts empty rather than null, so
        /// callers must check each item's runtime type.
        /// </summary>
        [MusicXmlContent("accent", "strong-accent", "staccato", "tenuto", "detached-legato", "staccatissimo", "spiccato", "scoop", "plop", "doit", "falloff", "breath-mark", "caesura", "stress", "unstress", "soft-accent", "other-articulation")]
        public List<MXml> Children { get; set; } = new();
    }
}
