/*
 * Keeps n and num as strings; a num of "4" is not converted, so any count text is stored as given.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMultiRest : MeiXml
    {

        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }


        [MusicXmlAttribute("num")]
        public string NumAttr { get; set; }



    }
}
