/*
 * Models an ending with n and lendsym attributes, a single pb and staffDef, and lists of measure
 * and sb children. Measures and sb sit in separate lists, so where an sb falls between measures is
 * not held by these properties.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiEnding : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string? NAttr { get; set; }

        [MusicXmlAttribute("lendsym")]
        public string? LendsymAttr { get; set; }

        [MusicXmlContent("pb")]
        public MeiPb Pb { get; set; }

        [MusicXmlContent("staffDef")]
        public MeiStaffDef StaffDef { get; set; }

        [MusicXmlContent("measure")]
        public List<MeiMeasure> Measure { get; set; } = new List<MeiMeasure>();

        [MusicXmlContent("sb")]
        public List<MeiSb> Sb { get; set; } = new List<MeiSb>();
    }
}
