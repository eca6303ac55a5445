/*
 * Holds a label's own text plus at most one nested rend element, which stays null when absent.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiLabel : MeiXml
    {



        [MusicXmlContent("rend")]
        public MeiRend Rend { get; set; }


        [MusicXmlContent("#text")]
        public string TextValue { get; set; }



    }
}
