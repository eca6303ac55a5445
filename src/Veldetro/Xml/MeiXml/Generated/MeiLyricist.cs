/*
 * Keeps only the lyricist's text content, a string that is null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiLyricist : MeiXml
    {





        [MusicXmlContent("#text")]
        public string TextValue { get; set; }



    }
}
