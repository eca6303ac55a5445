/*
 * Keeps an identifier's text and its analog attribute, both unparsed strings that start out null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiIdentifier : MeiXml
    {

        [MusicXmlAttribute("analog")]
        public string AnalogAttr { get; set; }




        [MusicXmlContent("#text")]
        public string TextValue { get; set; }



    }
}
