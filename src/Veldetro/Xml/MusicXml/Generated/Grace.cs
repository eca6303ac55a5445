using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// The grace element indicates the presence of a grace note.
    /// </summary>
    public class Grace : MXml
    {
        /// <summary>
        /// Indicates to make time, not steal time, for grace note playback. The units are in real-time divisions for the grace note.
        /// </summary>
        [MusicXmlAttribute("make-time")]
        [ApiDocs("Indicates to make time, not steal time, for grace note playback. The units are in real-time divisions for the grace note.")]
        public decimal? MakeTime { get; set; }

        /// <summary>
        /// The value is yes for slashed grace notes and no if no slash is present.
        /// </summary>
        [MusicXmlAttribute("slash")]
        [ApiDocs("The value is yes for slashed grace notes and no if no slash is present.")]
        public bool? Slash { get; set; }

        /// <summary>
        /// Indicates the percentage of time to steal from the following note for the grace note playback, as for appoggiaturas.
        /// </summary>
        [MusicXmlAttribute("steal-time-following")]
        [ApiDocs("Indicates the percentage of time to steal from the following note for the grace note playback, as for appoggiaturas.")]
        public decimal? StealTimeFollowing { get; set; }

        /// <summary>
        /// The steal-time-previous attribute indicates the percentage of time to steal from the previous note for the grace note playback.
        /// </summary>
        [MusicXmlAttribute("steal-time-previous")]
        [ApiDocs("The steal-time-previous attribute indicates the percentage of time to steal from the previous note for the grace note playback.")]
        public decimal? StealTimePrevious { get; set; }
    }
}
