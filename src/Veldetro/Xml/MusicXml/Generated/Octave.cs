/*
 * Holds an octave number as a signed integer that defaults to 0 when unset.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Octave : MXml
    {
        [MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
