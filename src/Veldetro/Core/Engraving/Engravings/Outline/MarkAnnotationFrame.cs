using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>
/// A sign above or below a mark (articulation, ornament, fingering, chord symbol): a glyph, maybe
/// mirrored or upside down, or a text. X is from the mark's x; y is placed by the mark.
/// </summary>
internal class MarkAnnotationFrame
{
    public MarkFrame MarkFrame { get; }
    public GlyphName? Glyph { get; }
    public string Text { get; }
    public float FontSize { get; }
    public EngravingFontFace FontFace { get; }
    public bool Below { get; }
    public bool Mirrored { get; }
    public bool UpsideDown { get; }
    public bool StaffAlign { get; private set; }
    public float Padding { get; private set; }
    public float XOffset { get; private set; }
    public ZRect Rect { get; } = new();

    /// <summary>A glyph, centred over the note head.</summary>
    public MarkAnnotationFrame(MarkFrame mark, GlyphName glyph, bool below, bool mirrored = false, bool upsideDown = false)
    {
        MarkFrame = mark;
        Glyph = glyph;
        Below = below;
        Mirrored = mirrored;
        UpsideDown = upsideDown;
        Padding = mark.AnnotationPad;
        Rect.Size = glyph.GetZSize(mark.Options.Scale);
        Center(mark.Options.GlyphNoteSize.Width);
    }

    /// <summary>A text, from the mark's x.</summary>
    public MarkAnnotationFrame(MarkFrame mark, string text, float fontSize, bool below, EngravingFontFace face)
    {
        MarkFrame = mark;
        Text = text;
        FontSize = fontSize;
        FontFace = face;
        Below = below;
        Padding = mark.AnnotationPad;
        Rect.Size = mark.Options.GetFontMetrics(face).MeasureText(text, fontSize);
    }

    public MarkAnnotationFrame WithPadding(float padding)
    {
        Padding = padding;
        return this;
    }

    /// <summary>After the note head rather than over it.</summary>
    public MarkAnnotationFrame WithRightJustify()
    {
        XOffset = MarkFrame.Options.GlyphNoteSize.Width;
        return this;
    }

    /// <summary>On the stem rather than above or below the notes.</summary>
    public MarkAnnotationFrame WithStaffAlign()
    {
        StaffAlign = true;
        return this;
    }

    /// <summary>Centred over a width from the mark's x.</summary>
    public MarkAnnotationFrame Center(float width)
    {
        XOffset = (width - Rect.Width) / 2;
        return this;
    }
}
