/*
 * Maps a single change child, which starts null. Unlike the list-typed properties elsewhere, it
 * holds one object only.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiRevisionDesc : MeiXml
    {
        [MusicXmlContent("change")]
        public MeiChange Change { get; set; }
    }
}
