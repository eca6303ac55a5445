/*
 * Holds a tenths value as a non-nullable decimal, so an unset value reads 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Tenths : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
