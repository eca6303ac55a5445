/*
 * Stores the element's text as a decimal distance, which reads as 0 when unset.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class TopSystemDistance : MXml {

        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
