/*
 * Maps a pgHead element that keeps any number of rend children. The list starts empty, so it is
 * not null unless a setter assigns null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPgHead : MeiXml
    {
        [MusicXmlContent("rend")]
        public System.Collections.Generic.List<MeiRend> Rend { get; set; } = new System.Collections.Generic.List<MeiRend>();
    }
}
