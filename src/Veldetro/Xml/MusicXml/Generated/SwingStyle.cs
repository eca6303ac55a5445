/*
 * Holds the text of a swing-style element as an unchecked string.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class SwingStyle : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
