/*
 * Keeps only a dur string for a measure space; the duration is not parsed or checked.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMSpace : MeiXml
    {

        [MusicXmlAttribute("dur")]
        public string DurAttr { get; set; }



    }
}
