/*
 * Holds one rights entry: its text in Value and an optional Type that tells several rights entries
 * apart. Both are unchecked strings.
 */
using System;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Rights : MXml
    {

        #region ATTRIBUTES
        /// <summary>
        /// May stay null when only one rights element exists; nothing here requires it when there
        /// are several.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Standard type values are music, words, and arrangement, but other types may be used. This attribute is only needed when there are multiple &lt;rights&gt; elements.")]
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
