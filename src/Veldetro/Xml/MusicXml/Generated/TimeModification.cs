/*
 * Describes a tuplet-style duration change as three single child elements plus a list of
 * normal-dot entries; the list starts empty, so zero dots needs no null check.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class TimeModification : MXml {

        [MusicXmlContent("actual-notes")]
        public ActualNotes ActualNotes { get; set; }

        [MusicXmlContent("normal-notes")]
        public NormalNotes NormalNotes { get; set; }

        [MusicXmlContent("normal-type")]
        public NormalType NormalType { get; set; }

        [MusicXmlContent("normal-dot")]
        public List<NormalDot> NormalDot { get; set; } = new List<NormalDot>();
    }
}
