/*
 * Holds a list of f children that starts empty; each MeiF carries only text.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiFb : MeiXml
    {
        [MusicXmlContent("f")]
        public List<MeiF> F { get; set; } = new List<MeiF>();
    }
}
