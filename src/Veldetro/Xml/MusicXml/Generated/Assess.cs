/*
 * Holds the assess element's three attributes: whether a note is assessed, plus optional limits to
 * one player and to certain passes through a repeat.
 */
using System;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Assess : MXml
    {
        /// <summary>
        /// Type is a non-nullable bool, so an unset value reads as false rather than as
        /// unspecified.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("If yes, the note should be assessed; if no, it should not be assessed. If not specified, it is no for notes with a &lt;cue&gt; child element and yes otherwise.")]
        public bool Type { get; set; }
        /// <summary>
        /// Player is an id reference kept as a string, and nothing here checks that it matches a
        /// player.
        /// </summary>
        [MusicXmlAttribute("player")]
        [ApiDocs("Restricts the type to apply to a single player. If missing, the type applies to all players. It references the id attribute of a &lt;player&gt; element defined within the matching &lt;score-part&gt;.")]
        public string Player { get; set; }
        [MusicXmlAttribute("time-only")]
        [ApiDocs("Restricts the type to apply to a set of times through a repeated section. If missing, the type applies all times through the repeated section.")]
        public string TimeOnly { get; set; }
    }
}
