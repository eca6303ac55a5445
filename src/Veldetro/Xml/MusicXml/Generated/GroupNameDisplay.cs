using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// The &lt;name-display&gt; element is used to specify how a name (supplied by the &lt;part-name&gt; or &lt;group-name&gt; elements) is displayed within a piece.
    /// </summary>
    public class GroupNameDisplay : MXml
    {
        /// <summary>
        /// Specifies whether or not to print an object. It is yes if not specified.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }

        /// <summary>
        /// Holds display-text and accidental-text children together in one list that starts empty.
        /// A null PrintObject means absent, which counts as yes.
        /// </summary>
        [MusicXmlContent("display-text", "accidental-text")]
        public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
