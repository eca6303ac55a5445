/*
 * Holds only element text, in Value; no attributes are kept.
 */
namespace Veldetro.Xml.MusicXml.Generated
{
    using Veldetro.Xml.MusicXml.BaseClasses;
    
    public class Software : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
