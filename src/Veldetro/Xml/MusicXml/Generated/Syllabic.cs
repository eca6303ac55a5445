/*
 * Holds the text content of a syllabic element as a plain string.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Syllabic : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
