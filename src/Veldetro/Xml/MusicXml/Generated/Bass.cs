using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // The bass element represents a bass note in a
    // &lt;harmony&gt; element. The required bass-step element shows the pitch step
    // the bass note sounds on, and the bass-alter
    // element shows any chromatic alteration for the
    // bass note.
    public class Bass : MXml
    {
        /// <summary>
        /// Separator, step and alter are single children. The harmony needs the step, while the
        /// separator and alter may stay null.
        /// </summary>
        [MusicXmlContent("bass-separator")]
        public BassSeparator BassSeparator { get; set; }
        [MusicXmlContent("bass-step")]
        public BassStep BassStep { get; set; }
        [MusicXmlContent("bass-alter")]
        public BassAlter BassAlter { get; set; }
        /// <summary>
        /// Arrangement is held as text, for example "horizontal" or "vertical".
        /// </summary>
        [MusicXmlAttribute("arrangement")]
        [ApiDocs("Specifies where the bass is displayed relative to what precedes it.")]
        public string Arrangement { get; set; }
    }
}
