/*
 * Stores the element's text as a DateTime, which reads DateTime.MinValue until set.
 */
using System;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class EncodingDate : MXml
    {
        [MusicXmlContent("#text")]
        public DateTime Value { get; set; }
    }
}
