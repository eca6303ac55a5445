/*
 * Holds an integer fifths count for a numeral key. It defaults to 0 when unset.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class NumeralFifths : MXml
    {
        [MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
