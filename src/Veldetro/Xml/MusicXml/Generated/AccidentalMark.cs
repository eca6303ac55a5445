/*
 * Binds a MusicXML accidental-mark: the accidental name from the element text plus bracket,
 * parentheses and placement. Implementing IOrnamentXml through Placement lets ornament code read
 * the placement without knowing the concrete type.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An accidental shown as an ornament or notation above or below a note.</summary>
public class AccidentalMark : MXml, IOrnamentXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("The accidental, such as sharp, natural or flat-flat.")]
    public string Value { get; set; }

    /// <summary>
    /// Nullable, so an absent attribute stays distinct from an explicit no.
    /// </summary>
    [MusicXmlAttribute("bracket")]
    [ApiDocs("If yes, the accidental is enclosed in brackets.")]
    public bool? Bracket { get; set; }

    [MusicXmlAttribute("parentheses")]
    [ApiDocs("If yes, the accidental is enclosed in parentheses.")]
    public bool? Parentheses { get; set; }

    /// <summary>
    /// Satisfies IOrnamentXml.Placement and is kept as the raw string, not an enum.
    /// </summary>
    [MusicXmlAttribute("placement")]
    [ApiDocs("Whether the mark is above or below the note.")]
    public string Placement { get; set; }
}
