/*
 * Holds a play element: an optional Id string and an ordered list, starting empty, that may mix
 * ipa, mute, semi-pitched and other-play entries.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Play : MXml {
        [MusicXmlAttribute("id")]
        [ApiDocs("Refers to a specific &lt;score-instrument&gt; to which this playback applies.")]
        public string Id { get; set; }
        [MusicXmlContent("ipa", "mute", "semi-pitched", "other-play")] public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
