/*
 * Maps a projectDesc element whose p children, of any number, go into a list of MeiP that starts
 * empty.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiProjectDesc : MeiXml
    {
        [MusicXmlContent("p")]
        public System.Collections.Generic.List<MeiP> P { get; set; } = new System.Collections.Generic.List<MeiP>();
    }
}
