/*
 * Holds a player: an optional player-name child and an Id string whose uniqueness is not checked
 * here.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Player : MXml {
        [MusicXmlContent("player-name")] public PlayerName PlayerName { get; set; }
        [MusicXmlAttribute("id")]
        [ApiDocs("An identifier for this &lt;player&gt; that is unique within this document.")]
        public string Id { get; set; }
    }
}
