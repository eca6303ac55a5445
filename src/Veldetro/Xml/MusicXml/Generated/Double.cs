/*
 * Holds only a nullable yes/no flag, so absent, true and false stay distinct.
 */
using System;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
/// <summary>
/// Inside this namespace the name Double means this class, not System.Double.
/// </summary>
public class Double : MXml {
    [MusicXmlAttribute(new string[] {"above"})]
    [ApiDocs(@"If the above attribute is set to yes, the doubling is one octave above what is written, as for mixed flute / piccolo parts in band literature. Otherwise the doubling is one octave below what is written, as for mixed cello / bass parts in orchestral literature.")]
    public bool? Above { get; set; }

}
}
