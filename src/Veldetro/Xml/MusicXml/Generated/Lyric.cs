/*
 * Binds a MusicXML lyric: attributes that name, place and show the lyric line, then one property
 * per child element. Laughing and Humming carry no data of their own, so for them a non-null value
 * only records that the element appeared; each child is a single object, not a list.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>One syllable of a lyric line under a note, or an extension, laughing or humming.</summary>
public class Lyric : MXml
{
    /// <summary>
    /// A string, not an integer, so line identifiers that are not numbers survive unchanged.
    /// </summary>
    [MusicXmlAttribute("number")]
    [ApiDocs("Identifies the lyric line, usually the verse number.")]
    public string Number { get; set; }

    [MusicXmlAttribute("name")]
    [ApiDocs("Names the lyric line, such as verse or chorus.")]
    public string Name { get; set; }

    [MusicXmlAttribute("placement")]
    [ApiDocs("Whether the lyric is above or below the staff.")]
    public string Placement { get; set; }

    /// <summary>
    /// Null means the attribute was absent, which the format reads as yes, so treat null as true
    /// when deciding whether to print.
    /// </summary>
    [MusicXmlAttribute("print-object")]
    [ApiDocs("Whether the lyric is printed. It is yes if not specified.")]
    public bool? PrintObject { get; set; }

    /// <summary>
    /// Kept as the raw comma-separated list, such as 1, 3; it is not split into numbers here.
    /// </summary>
    [MusicXmlAttribute("time-only")]
    [ApiDocs("Which passes through a repeat use this lyric, such as 1, 3.")]
    public string TimeOnly { get; set; }

    /// <summary>
    /// A begin or middle value means the word continues on a later note, so a hyphen follows this
    /// syllable.
    /// </summary>
    [MusicXmlContent("syllabic")]
    [ApiDocs("Where the syllable sits in its word: single, begin, middle or end.")]
    public Syllabic Syllabic { get; set; }

    [MusicXmlContent("text")]
    [ApiDocs("The syllable's text and font.")]
    public Text Text { get; set; }

    [MusicXmlContent("elision")]
    [ApiDocs("Joins two syllables on one note.")]
    public Elision Elision { get; set; }

    [MusicXmlContent("extend")]
    [ApiDocs("A melisma line after the syllable.")]
    public Extend Extend { get; set; }

    [MusicXmlContent("laughing")]
    [ApiDocs("The note is laughed.")]
    public Laughing Laughing { get; set; }

    [MusicXmlContent("humming")]
    [ApiDocs("The note is hummed.")]
    public Humming Humming { get; set; }
}
