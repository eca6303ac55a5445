/*
 * Pairs a Millimeters child element with a Tenths child element. The class only stores them and
 * performs no conversion between the two units.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Scaling : MXml
    {

        #region CONTENT
        [MusicXmlContent("millimeters")]
        public Millimeters Millimeters
        {
            get;
            set;
        }

        [MusicXmlContent("tenths")]
        public Tenths Tenths
        {
            get;
            set;
        }
        #endregion

    }
}
