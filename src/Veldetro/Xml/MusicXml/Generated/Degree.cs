/*
 * Groups one chord degree from its value, alteration and type children, plus an optional print
 * flag; a null PrintObject means the attribute was absent, which the docs treat as yes.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Degree : MXml
    {
        [MusicXmlContent("degree-value")]
        public DegreeValue DegreeValue { get; set; }

        [MusicXmlContent("degree-alter")]
        public DegreeAlter DegreeAlter { get; set; }

        [MusicXmlContent("degree-type")]
        public DegreeType DegreeType { get; set; }

        [MusicXmlAttribute("print-object")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }
    }
}
