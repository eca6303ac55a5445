/*
 * Holds seven attributes of a mensur element as strings, none parsed or validated, and no content
 * children.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMensur : MeiXml
    {

        /// <summary>
        /// Values that look numeric stay text, so a prolatio of "3" and one of "three" are stored
        /// alike.
        /// </summary>
        [MusicXmlAttribute("prolatio")]
        public string ProlatioAttr { get; set; }


        [MusicXmlAttribute("tempus")]
        public string TempusAttr { get; set; }


        [MusicXmlAttribute("sign")]
        public string SignAttr { get; set; }


        [MusicXmlAttribute("slash")]
        public string SlashAttr { get; set; }


        [MusicXmlAttribute("dot")]
        public string DotAttr { get; set; }


        [MusicXmlAttribute("numbase")]
        public string NumbaseAttr { get; set; }


        [MusicXmlAttribute("orient")]
        public string OrientAttr { get; set; }



    }
}
