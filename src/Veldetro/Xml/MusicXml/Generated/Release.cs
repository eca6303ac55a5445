/*
 * Represents a release whose only data is an optional offset in divisions. Null means no offset
 * was given, which is distinct from 0.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Release : MXml
    {

        #region ATTRIBUTES
        [MusicXmlAttribute("offset")]
        [ApiDocs("Specifies where the release starts in terms of divisions relative to the current note.")]
        public decimal? Offset
        {
            get;
            set;
        }
        #endregion

    }
}
