/*
 * Models a barline element, with its style, decoration, repeat and ending children as properties
 * plus playback attributes for segno and coda jumps. Fermata is the only list, and it starts empty
 * so it is never null on a new object. The other children default to null. The element and
 * attribute names overlap for coda and segno, so the attribute properties carry an Attribute
 * suffix to stay distinct in C#.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // Barline, also known as a bar line, separates measures (or editorial measures). 
    public class Barline : MXml
    {
        [MusicXmlContent("bar-style")]
        public BarStyle BarStyle { get; set; }
        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }
        [MusicXmlContent("level")]
        public Level Level { get; set; }
        [MusicXmlContent("wavy-line")]
        public WavyLine WavyLine { get; set; }
        [MusicXmlContent("segno")]
        public Segno Segno { get; set; }
        [MusicXmlContent("coda")]
        public Coda Coda { get; set; }
        /// <summary>
        /// A list lets more than one fermata be stored on the same barline.
        /// </summary>
        [MusicXmlContent("fermata")]
        public List<Fermata> Fermata { get; set; } = new();
        [MusicXmlContent("ending")]
        public Ending Ending { get; set; }
        [MusicXmlContent("repeat")]
        public Repeat Repeat { get; set; }
        /// <summary>
        /// The suffix avoids a clash with the Coda element property. Both use the XML name coda and
        /// are told apart only by their attribute class.
        /// </summary>
        [MusicXmlAttribute("coda")]
        [ApiDocs("Used for playback when there is a &lt;coda&gt; child element. Indicates the end point for a forward jump to a coda sign. If there are multiple jumps, the value of these parameters can be used to name and distinguish them.")]
        public string CodaAttribute { get; set; }
        /// <summary>
        /// This is nullable, so an absent count stays null. It is a plain decimal and is separate
        /// from the Divisions element class that Attributes uses.
        /// </summary>
        [MusicXmlAttribute("divisions")]
        [ApiDocs("If the segno or coda attributes are used, the divisions attribute can be used to indicate the number of divisions per quarter note. Otherwise sound and MIDI generating programs may have to recompute this.")]
        public decimal? Divisions { get; set; }
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// This is a raw string, and nothing here fills in a default when it is null or checks its
        /// value.
        /// </summary>
        [MusicXmlAttribute("location")]
        [ApiDocs("Barlines have a location attribute to make it easier to process barlines independently of the other musical data in a score. It is often easier to set up measures separately from entering notes. The location attribute must match where the &lt;barline&gt; element occurs within the rest of the musical data in the score. If location is left, it should be the first element in the measure, aside from the &lt;print&gt;, &lt;bookmark&gt;, and &lt;link&gt; elements. If location is right, it should be the last element, again with the possible exception of the &lt;print&gt;, &lt;bookmark&gt;, and &lt;link&gt; elements. The default value is right.")]
        public string Location { get; set; }
        /// <summary>
        /// SegnoAttribute uses the same suffix as CodaAttribute so it can sit beside the Segno
        /// element property.
        /// </summary>
        [MusicXmlAttribute("segno")]
        [ApiDocs("Used for playback when there is a &lt;segno&gt; child element. Indicates the end point for a backward jump to a segno sign. If there are multiple jumps, the value of these parameters can be used to name and distinguish them.")]
        public string SegnoAttribute { get; set; }
    }
}
