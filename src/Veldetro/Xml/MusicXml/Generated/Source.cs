/*
 * Wraps an element whose only content is its text, held as a string.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Source : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

    }
}
