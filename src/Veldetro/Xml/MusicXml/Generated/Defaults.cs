/*
 * Gathers the score-wide default settings as child elements, each held as its own MXml-derived
 * object, with no attributes on the element itself.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Defaults : MXml
    {
        [MusicXmlContent("scaling")]
        public Scaling Scaling { get; set; }

        [MusicXmlContent("concert-score")]
        public ConcertScore ConcertScore { get; set; }

        [MusicXmlContent("page-layout")]
        public PageLayout PageLayout { get; set; }

        [MusicXmlContent("system-layout")]
        public SystemLayout SystemLayout { get; set; }

        [MusicXmlContent("appearance")]
        public Appearance Appearance { get; set; }

        [MusicXmlContent("music-font")]
        public MusicFont MusicFont { get; set; }

        [MusicXmlContent("word-font")]
        public WordFont WordFont { get; set; }

        /// <summary>
        /// The three repeatable children are lists that start empty, so items can be added to a new
        /// instance without a null check, while the single children stay null until they are set.
        /// </summary>
        [MusicXmlContent("staff-layout")]
        public List<StaffLayout> StaffLayout { get; set; } = new List<StaffLayout>();

        [MusicXmlContent("lyric-font")]
        public List<LyricFont> LyricFont { get; set; } = new List<LyricFont>();

        [MusicXmlContent("lyric-language")]
        public List<LyricLanguage> LyricLanguage { get; set; } = new List<LyricLanguage>();
    }
}
