/*
 * Holds an octave shift as a signed integer; it reads as 0 when unset.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class OctaveChange : MXml
    {
        [MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
