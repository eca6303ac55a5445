/*
 * Holds an xmlns value as an ordinary string attribute plus a list of metaFrame children, which
 * starts empty.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiFrames : MeiXml
    {
        [MusicXmlAttribute("xmlns")]
        public string? XmlnsAttr { get; set; }

        [MusicXmlContent("metaFrame")]
        public List<MeiMetaFrame> MetaFrame { get; set; } = new List<MeiMetaFrame>();
    }
}
