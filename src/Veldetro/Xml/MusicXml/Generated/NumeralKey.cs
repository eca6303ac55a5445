/*
 * Groups the fifths and mode of a numeral key, plus a print flag. Both children may be null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class NumeralKey : MXml
    {
        [MusicXmlContent("numeral-fifths")]
        public NumeralFifths NumeralFifths
        {
            get;
            set;
        }

        [MusicXmlContent("numeral-mode")]
        public NumeralMode NumeralMode
        {
            get;
            set;
        }

        /// <summary>
        /// Null means not specified, which is different from an explicit true or false.
        /// </summary>
        [MusicXmlAttribute("print-object")]
		[ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject
        {
            get;
            set;
        }
    }
}
