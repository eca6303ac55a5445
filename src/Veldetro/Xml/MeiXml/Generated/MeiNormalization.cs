/*
 * Holds MeiP children in a list that starts empty, so it can be looped over before any are added.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiNormalization : MeiXml
    {

        [MusicXmlContent("p")]
        public List<MeiP> P { get; set; } = new List<MeiP>();


    }
}
