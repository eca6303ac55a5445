/*
 * Holds only the element's text as a nullable string, tagged "#text".
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiDistributor : MeiXml
    {
        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }
    }
}
