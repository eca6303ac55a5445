/*
 * Groups six header sections, each a single nullable child typed by its own class. A section that
 * is absent simply leaves its property null, so readers must check each one before use.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMeiHead : MeiXml
    {

        [MusicXmlContent("fileDesc")]
        public MeiFileDesc FileDesc { get; set; }


        [MusicXmlContent("encodingDesc")]
        public MeiEncodingDesc EncodingDesc { get; set; }


        [MusicXmlContent("workList")]
        public MeiWorkList WorkList { get; set; }


        [MusicXmlContent("extMeta")]
        public MeiExtMeta ExtMeta { get; set; }


        [MusicXmlContent("revisionDesc")]
        public MeiRevisionDesc RevisionDesc { get; set; }


        [MusicXmlContent("workDesc")]
        public MeiWorkDesc WorkDesc { get; set; }

    }
}
