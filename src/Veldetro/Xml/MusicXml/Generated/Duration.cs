/*
 * Wraps one decimal text value with no attributes; a new instance reads 0 until set.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Duration : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
