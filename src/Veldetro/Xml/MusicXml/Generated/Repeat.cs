/*
 * Describes a repeat through four optional attributes and no text content. The class only stores
 * these values and does not enforce the documented rules that tie AfterJump and Times to backward
 * repeats.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Repeat : MXml
    {

        #region ATTRIBUTES
        /// <summary>
        /// Kept as a string, so values other than forward or backward are not rejected.
        /// </summary>
        [MusicXmlAttribute("direction")]
        [ApiDocs("The start of the repeat has a forward direction while the end of the repeat has a backward direction.")]
        public string Direction
        {
            get;
            set;
        }

        /// <summary>
        /// bool? has three states: true, false, or null when the attribute is absent.
        /// </summary>
        [MusicXmlAttribute("after-jump")]
        [ApiDocs("Indicates if the repeats are played after a jump due to a da capo or dal segno. It is only used with backward repeats that are not part of an ending.")]
        public bool? AfterJump
        {
            get;
            set;
        }

        /// <summary>
        /// uint? forbids negative counts; null means the count is unset.
        /// </summary>
        [MusicXmlAttribute("times")]
        [ApiDocs("Indicates the number of times the repeated section is played. It is only used with backward repeats that are not part of an ending.")]
        public uint? Times
        {
            get;
            set;
        }

        [MusicXmlAttribute("winged")]
        [ApiDocs("Indicates whether the repeat has winged extensions that appear above and below the barline.")]
        public string Winged
        {
            get;
            set;
        }
        #endregion

    }
}
