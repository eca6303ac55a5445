/*
 * Holds a single optional form attribute as a string, null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBarLine : MeiXml
    {
        [MusicXmlAttribute("form")]
        public string? FormAttr { get; set; }
    }
}
