/*
 * Stores one encoder's text and its type attribute. Type is optional text and, per its
 * description, only needed to tell several encoder elements apart, so it may stay null.
 */
using System;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Encoder : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        [MusicXmlAttribute("type")]
        [ApiDocs("Standard values are music, words, and arrangement, but other types may be used. This attribute is only needed when there are multiple &lt;encoder&gt; elements.")]
        public string Type { get; set; }
    }
}
