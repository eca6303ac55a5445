/*
 * Pairs a single orig child with a list of reg children; Reg starts empty, while Orig starts null.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiChoice : MeiXml
    {
        [MusicXmlContent("orig")]
        public MeiOrig Orig { get; set; }

        [MusicXmlContent("reg")]
        public List<MeiReg> Reg { get; set; } = new List<MeiReg>();
    }
}
