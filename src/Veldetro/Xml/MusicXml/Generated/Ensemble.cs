/*
 * Wraps one text value, null until set, with no attributes.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Ensemble : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
