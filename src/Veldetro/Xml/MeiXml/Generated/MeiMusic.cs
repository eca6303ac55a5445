/*
 * Wraps a single MeiBody child, which stays null until a body is set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMusic : MeiXml
    {

        [MusicXmlContent("body")]
        public MeiBody Body { get; set; }


    }
}
