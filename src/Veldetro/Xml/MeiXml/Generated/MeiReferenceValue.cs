/*
 * Holds only the character data of the element, mapped to the #text node name.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiReferenceValue : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
