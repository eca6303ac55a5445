/*
 * Wraps a single decimal distance read from element text; unset, it is 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class StaffDistance : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

    }
}
