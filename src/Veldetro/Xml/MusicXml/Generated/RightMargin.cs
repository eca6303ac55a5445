/*
 * Holds a right margin as a non-nullable decimal text value, so an unset margin reads as 0 and
 * cannot be told apart from a real zero.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class RightMargin : MXml
    {

        #region CONTENT
        [MusicXmlContent("#text")]
        public decimal Value
        {
            get;
            set;
        }
        #endregion

    }
}
