using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// The &lt;abbreviation-display&gt; element is used to specify the formatting of abbreviated part names. Its content is similar to that of a &lt;credit-words&gt; element.
    /// </summary>
    public class GroupAbbreviationDisplay : MXml
    {
        /// <summary>
        /// Specifies whether or not to print an object. It is yes if not specified.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }

        /// <summary>
        /// Collects display-text and accidental-text children in one list that starts empty rather
        /// than null. A null PrintObject means absent, which the summary defines as yes.
        /// </summary>
        [MusicXmlContent("display-text", "accidental-text")]
        public List<MXml> Children { get; set; } = new List<MXml>();

    }
}
