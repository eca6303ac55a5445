/*
 * Stores the element's text as a decimal margin; when unset it reads as 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class TopMargin : MXml {

        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
