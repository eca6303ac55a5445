/*
 * Pairs n and token strings with one nested MeiFrameInfo, which is null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMetaFrame : MeiXml
    {

        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }


        [MusicXmlAttribute("token")]
        public string TokenAttr { get; set; }


        [MusicXmlContent("frameInfo")]
        public MeiFrameInfo FrameInfo { get; set; }

    }
}
