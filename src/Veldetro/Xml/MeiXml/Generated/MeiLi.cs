/*
 * Holds only the text content of one li item, null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiLi : MeiXml
    {



        [MusicXmlContent("#text")]
        public string TextValue { get; set; }



    }
}
