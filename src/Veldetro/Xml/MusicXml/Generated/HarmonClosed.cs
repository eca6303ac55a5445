/*
 * Holds the harmon-closed part of a harmon mute: the element's text in Value and the optional
 * location attribute in Location, both plain strings that stay null until set.
 */
namespace Veldetro.Xml.MusicXml.Generated {
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    using Veldetro.Xml.MusicXml.Interfaces;
    using Veldetro.Xml.MusicXml.Constants;
    using Veldetro.Xml.MusicXml.Generated;
    using Veldetro.Xml.MusicXml.Helpers;
    using Veldetro.Xml.MusicXml.Interfaces;
    using Veldetro.Xml.MusicXml.BaseClasses;
    using Veldetro.Xml.MusicXml.Validation;

    using IZ.Core.Data.Attributes;


    public class HarmonClosed :
        MXml {

        /// <summary>
        /// Tagged "#text": holds the element's own character content.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value {
			get;
			set;
		}

        [MusicXmlAttribute("location")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates which portion of the symbol is filled in when the element value is half.")]
        public string Location {
			get;
			set;
		}
    }
}
