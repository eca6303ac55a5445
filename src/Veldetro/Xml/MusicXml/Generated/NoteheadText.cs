/*
 * Holds notehead text as one mixed list of child elements.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class NoteheadText : MXml
    {
        /// <summary>
        /// Display-text and accidental-text entries share one list typed as MXml. Readers must
        /// type-check each entry.
        /// </summary>
        [MusicXmlContent("display-text", "accidental-text")]
        public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
