/*
 * Models a technical element: its ID maps to Id, and every technical-mark child, whatever its
 * element name, is collected into Children.
 */
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Technical : MXml
    {
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Initialised to an empty list, so it is non-null when no children are read. Binding all
        /// these names to one property gives a single mixed list of MXml objects.
        /// </summary>
        [MusicXmlContent("up-bow", "down-bow", "harmonic", "open-string", "thumb-position", "fingering", "pluck", "double-tongue", "triple-tongue", "stopped", "snap-pizzicato", "fret", "string", "hammer-on", "pull-off", "bend", "tap", "heel", "toe", "fingernails", "hole", "arrow", "handbell", "brass-bend", "flip", "smear", "open", "half-muted", "harmon-mute", "golpe", "other-technical")]
        public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
