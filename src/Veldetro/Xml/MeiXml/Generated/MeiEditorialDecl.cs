/*
 * Pairs a single normalization child with a list of p paragraphs; P starts empty, while
 * Normalization starts null.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiEditorialDecl : MeiXml
    {
        [MusicXmlContent("normalization")]
        public MeiNormalization Normalization { get; set; }

        [MusicXmlContent("p")]
        public List<MeiP> P { get; set; } = new List<MeiP>();
    }
}
