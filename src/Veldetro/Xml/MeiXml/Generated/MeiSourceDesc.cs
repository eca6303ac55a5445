/*
 * Holds a single source child, null until set, rather than a list.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiSourceDesc : MeiXml
    {
        [MusicXmlContent("source")]
        public MeiSource Source { get; set; }
    }
}
