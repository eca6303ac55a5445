namespace Veldetro.Xml.MusicXml.Generated
{
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Veldetro.Xml.MusicXml.BaseClasses;
    using System.Collections.Generic;
    using IZ.Core.Data.Attributes;

    /// <summary>
    /// Maps a direction element. The child elements are single optional references that stay null
    /// when absent. DirectionType is the only list, and it can repeat.
    /// </summary>
    public class Direction : MXml
    {
        [MusicXmlContent("offset")] public Offset Offset { get; set; }

        [MusicXmlContent("footnote")] public Footnote Footnote { get; set; }

        [MusicXmlContent("level")] public Level Level { get; set; }

        [MusicXmlContent("voice")] public Voice Voice { get; set; }

        [MusicXmlContent("staff")] public Staff Staff { get; set; }

        [MusicXmlContent("sound")] public Sound Sound { get; set; }

        [MusicXmlContent("listening")] public Listening Listening { get; set; }

        /// <summary>
        /// Initialized to an empty list, so callers can enumerate or add to it without a null
        /// check. A direction with no direction-type children still yields an empty list, not null.
        /// </summary>
        [MusicXmlContent("direction-type")] public List<DirectionType> DirectionType { get; set; } = new();

        /// <summary>
        /// Changes the default-x position of a direction. It indicates that the left-hand side of the direction is aligned with the left-hand side of the time signature. If no time signature is present, the direction is aligned with the left-hand side of the first music notational element in the measure. If a default-x, justify, or halign attribute is present, it overrides this attribute.
        /// </summary>
        [MusicXmlAttribute("directive")] [ApiDocs("Changes the default-x position of a direction. It indicates that the left-hand side of the direction is aligned with the left-hand side of the time signature. If no time signature is present, the direction is aligned with the left-hand side of the first music notational element in the measure. If a default-x, justify, or halign attribute is present, it overrides this attribute.")] public bool? Directive { get; set; }

        /// <summary>
        /// Specifies an ID that is unique to the entire document.
        /// </summary>
        [MusicXmlAttribute("id")] [ApiDocs("Specifies an ID that is unique to the entire document.")] public string Id { get; set; }

        /// <summary>
        /// Indicates whether something is above or below another element, such as a note or a notation.
        /// </summary>
        [MusicXmlAttribute("placement")] [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")] public string Placement { get; set; }

        /// <summary>
        /// Distinguishes elements that are associated with a system rather than the particular part where the element appears.
        /// </summary>
        [MusicXmlAttribute("system")] [ApiDocs("Distinguishes elements that are associated with a system rather than the particular part where the element appears.")] public string System { get; set; }

        /// <summary>
        /// These relative offsets are float, while the other element classes use decimal. Code that
        /// copies positions between a Direction and those classes must convert between the two
        /// types.
        /// </summary>
        [MusicXmlAttribute("relative-x")] public float? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")] public float? RelativeY { get; set; }

        /// <summary>
        /// When null, the attribute was not present. Any default for whether the direction is
        /// printed has to be applied by the consumer.
        /// </summary>
        [MusicXmlAttribute("print-object")] public bool? PrintObject { get; set; }
    }
}
