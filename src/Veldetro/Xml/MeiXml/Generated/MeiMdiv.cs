/*
 * Holds one nested MeiScore, which stays null until a score is assigned.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMdiv : MeiXml
    {

        [MusicXmlContent("score")]
        public MeiScore Score { get; set; }


    }
}
