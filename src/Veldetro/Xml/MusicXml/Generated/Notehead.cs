/*
 * Holds a notehead: its shape name as text, plus optional display attributes. Absent attributes
 * stay null, and nothing here validates their values.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Notehead : MXml
    {
        /// <summary>
        /// The shape name is free text, with no check against allowed values. It is null when
        /// unset.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// Null leaves the choice to the duration-based default. Only an explicit true or false
        /// overrides that default.
        /// </summary>
        [MusicXmlAttribute("filled")]
		[ApiDocs("Changes the appearance of enclosed shapes from the default of hollow for half notes and longer, and filled otherwise.")]
        public bool? Filled
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-family")]
		[ApiDocs("A comma-separated list of font names.")]
        public string FontFamily
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-size")]
		[ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-style")]
		[ApiDocs("Normal or italic style.")]
        public string FontStyle
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-weight")]
		[ApiDocs("Normal or bold weight.")]
        public string FontWeight
        {
            get;
            set;
        }

        /// <summary>
        /// Null and false both end up unparenthesized by the documented default. Keeping them apart
        /// still records whether the attribute was actually present.
        /// </summary>
        [MusicXmlAttribute("parentheses")]
		[ApiDocs("If yes, the notehead is parenthesized. It is no if not specified.")]
        public bool? Parentheses
        {
            get;
            set;
        }

        /// <summary>
        /// Any glyph name string is accepted. Whether it names a real glyph is not checked.
        /// </summary>
        [MusicXmlAttribute("smufl")]
		[ApiDocs("Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        public string Smufl
        {
            get;
            set;
        }
    }
}
