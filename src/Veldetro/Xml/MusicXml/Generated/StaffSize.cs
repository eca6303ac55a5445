/*
 * Pairs a decimal size from element text with an optional percentage scaling.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class StaffSize : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        /// <summary>
        /// Example: 80 draws notation at four fifths of its size, and 125 a quarter larger.
        /// </summary>
        [ApiDocs("Specifies the percentage scaling that applies to the notation. Values less that 100 make the notation smaller while values over 100 make the notation larger."), MusicXmlAttribute("scaling")]
        public decimal? Scaling { get; set; }

    }
}
