/*
 * Models a rest as an optional whole-measure flag plus DisplayStep and DisplayOctave content
 * members, which are typed objects rather than plain values.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Rest : MXml
    {

        #region ATTRIBUTES
        /// <summary>
        /// Null leaves the flag unset rather than meaning false.
        /// </summary>
        [MusicXmlAttribute("measure")]
        [ApiDocs("If yes, this indicates this is a complete measure rest.")]
        public bool? Measure
        {
            get;
            set;
        }
        #endregion


        #region CONTENT
        /// <summary>
        /// The hyphenated names given to MusicXmlContent are child element names, unlike the #text
        /// marker used for text content elsewhere.
        /// </summary>
        [MusicXmlContent("display-step")]
        public DisplayStep DisplayStep
        {
            get;
            set;
        }

        [MusicXmlContent("display-octave")]
        public DisplayOctave DisplayOctave
        {
            get;
            set;
        }
        #endregion

    }
}
