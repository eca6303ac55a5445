/*
 * Keeps a name's text together with its role attribute, both unparsed strings that start out null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiName : MeiXml
    {

        [MusicXmlAttribute("role")]
        public string RoleAttr { get; set; }




        [MusicXmlContent("#text")]
        public string TextValue { get; set; }



    }
}
