/*
 * Maps an element that declares only its text content.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    public class GroupLink : MXml
    {
        /// <summary>
        /// Receives the element's inner text through the "#text" key.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
