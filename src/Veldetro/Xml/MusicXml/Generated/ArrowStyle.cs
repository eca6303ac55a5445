/*
 * Wraps an arrow-style element's text content as an unparsed string.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class ArrowStyle : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
