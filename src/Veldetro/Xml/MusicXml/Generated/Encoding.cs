/*
 * Groups encoding metadata as an ordered list of child elements drawn from five tag names,
 * starting empty and stored as MXml base objects.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Encoding : MXml
    {
        [MusicXmlContent("encoding-date", "encoder", "software", "encoding-description", "supports")]
        public System.Collections.Generic.List<MXml> Children { get; set; } = new System.Collections.Generic.List<MXml>();
    }
}
