/*
 * Keeps MeiLi items in order in a list created empty, so a list with no li children is still
 * non-null.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiList : MeiXml
    {

        [MusicXmlContent("li")]
        public List<MeiLi> Li { get; set; } = new List<MeiLi>();


    }
}
