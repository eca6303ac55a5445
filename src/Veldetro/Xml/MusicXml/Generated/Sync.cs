/*
 * Models a sync element, which has no content: its attributes bind to four properties, and each
 * property is left null when its attribute is absent.
 */
using IZ.Core.Data.Attributes;
using System;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Sync : MXml
    {
        [ApiDocs("Specifies the style that a score following application should use to synchronize an accompaniment with a performer.")]
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// uint? means a latency such as 250 fits, but a negative latency cannot be represented.
        /// </summary>
        [ApiDocs("Specifies a latency time in milliseconds that the listening application should expect from the performer.")]
        [MusicXmlAttribute("latency")]
        public uint? Latency { get; set; }

        [ApiDocs("Restricts the element to apply to a single &lt;player&gt;.")]
        [MusicXmlAttribute("player")]
        public string Player { get; set; }

        [ApiDocs("Restricts the element to apply to a set of times through a repeated section.")]
        [MusicXmlAttribute("time-only")]
        public string TimeOnly { get; set; }

    }
}
