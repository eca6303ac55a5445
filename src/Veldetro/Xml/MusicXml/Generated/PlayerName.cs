/*
 * Holds a player-name's text as an unchecked string.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PlayerName : MXml {
        [MusicXmlContent("#text")] public string Value { get; set; }
    }
}
