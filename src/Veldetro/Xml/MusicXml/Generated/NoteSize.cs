/*
 * Holds one note-size entry: a numeric size plus a string type that says which kind of size it is.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class NoteSize : MXml
    {
        /// <summary>
        /// A non-nullable decimal, so it reads as 0 when never set.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [MusicXmlAttribute("type")]
		[ApiDocs("The type of note size being defined.")]
        public string Type
        {
            get;
            set;
        }
    }
}
