/*
 * Wraps part-name-display: an optional print-object flag and one ordered MXml list that may mix
 * display-text and accidental-text items in document order.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PartNameDisplay : MXml {
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }
        [MusicXmlContent("display-text", "accidental-text")] public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
