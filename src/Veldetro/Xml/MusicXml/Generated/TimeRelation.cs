/*
 * Wraps the element's text content as a single string with no parsing.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class TimeRelation : MXml {

        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
