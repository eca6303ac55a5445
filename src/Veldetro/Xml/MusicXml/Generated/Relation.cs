/*
 * Holds a relation element: a free-text Type attribute and the element's text content in Value,
 * both plain strings with no validation.
 */
using System;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Relation : MXml
    {

        #region ATTRIBUTES
        /// <summary>
        /// Non-standard type values are stored just as readily as the standard ones.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Standard type values are music, words, and arrangement, but other types may be used.")]
        public string Type
        {
            get;
            set;
        }
        #endregion


        #region CONTENT
        [MusicXmlContent("#text")]
        public string Value
        {
            get;
            set;
        }
        #endregion

    }
}
