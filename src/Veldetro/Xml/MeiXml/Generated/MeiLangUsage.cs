/*
 * Wraps a single MeiLanguage child; the property is null until a language is assigned.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiLangUsage : MeiXml
    {

        [MusicXmlContent("language")]
        public MeiLanguage Language { get; set; }


    }
}
