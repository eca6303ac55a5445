/*
 * Wraps one text value with no attributes; it is never parsed here.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class ExceptVoice : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
