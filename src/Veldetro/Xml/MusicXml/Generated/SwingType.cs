/*
 * Holds a swing-type element's text as a plain string, with no validation.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class SwingType : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
