/*
 * Holds only the element's text, tagged "#text", as a nullable string.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiF : MeiXml
    {
        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }
    }
}
