/*
 * Holds one key accidental as a pname and accid pair of strings, gathered by MeiKeySig in its
 * KeyAccid list.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiKeyAccid : MeiXml
    {

        [MusicXmlAttribute("pname")]
        public string PnameAttr { get; set; }


        [MusicXmlAttribute("accid")]
        public string AccidAttr { get; set; }



    }
}
