/*
 * Models a swing element as a container: each child element name is bound to one typed property,
 * and a child absent from the input leaves its property null.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Swing : MXml
    {
        [MusicXmlContent("straight")]
        public Straight Straight { get; set; }

        [MusicXmlContent("first")]
        public First First { get; set; }

        [MusicXmlContent("second")]
        public Second Second { get; set; }

        [MusicXmlContent("swing-type")]
        public SwingType SwingType { get; set; }

        [MusicXmlContent("swing-style")]
        public SwingStyle SwingStyle { get; set; }

    }
}
