/*
 * Binds an MEI work element: identifier and creation as single child objects with no initializer,
 * so they stay null unless set, plus title, composer and lyricist lists.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Maps a work element; titles and composers start as empty lists.
    /// </summary>
    public class MeiWork : MeiXml
    {
        [MusicXmlContent("identifier")]
        public MeiIdentifier Identifier { get; set; }

        [MusicXmlContent("creation")]
        public MeiCreation Creation { get; set; }

        /// <summary>
        /// Several titles can be kept, told apart by each MeiTitle's type attribute, such as a main
        /// title and a subtitle.
        /// </summary>
        [MusicXmlContent("title")]
        public List<MeiTitle> Title { get; set; } = new List<MeiTitle>();

        [MusicXmlContent("composer")]
        public List<MeiComposer> Composer { get; set; } = new List<MeiComposer>();

        [MusicXmlContent("lyricist")]
        public List<MeiLyricist> Lyricist { get; set; } = new List<MeiLyricist>();
    }
}
