/*
 * Pairs one date child with a list of geogName children; GeogName starts empty, while Date starts
 * null.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiCreation : MeiXml
    {
        [MusicXmlContent("date")]
        public MeiDate Date { get; set; }

        [MusicXmlContent("geogName")]
        public List<MeiGeogName> GeogName { get; set; } = new List<MeiGeogName>();
    }
}
