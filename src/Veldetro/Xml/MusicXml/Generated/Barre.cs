/*
 * Holds a barre's type marker and optional colour, both as unvalidated strings.
 */
using System;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Barre : MXml
    {
        [MusicXmlAttribute("type")]
        [ApiDocs("The start value indicates the lowest pitched string (e.g., the string with the highest MusicXML number). The stop value indicates the highest pitched string.")]
        public string Type { get; set; }
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
    }
}
