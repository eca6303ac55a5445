using IZ.Core.Utils.Drawing;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>
/// A note head (or rest) of a mark: its staff position, its glyph's box (x from the mark's x, y in
/// the measure's box), its accidental and the ledger lines it needs.
/// </summary>
internal class NoteFrame
{
    private readonly ScoreOutline _outline;
    private EngravingOptions Options => _outline.Options;

    public Note Note { get; }
    /// <summary>The grace-note column, counted from the main note; 0 for other notes.</summary>
    public int ChordStep { get; }
    public int Steps { get; }
    public bool IsRest => Note.Flags.HasFlag(NoteFlag.Rest);
    public GlyphName Glyph { get; }
    public ZRect GlyphRect { get; }
    public GlyphName? AccidentalGlyph { get; }
    public ZRect AccidentalRect { get; } = new();
    public float NoteTop => GlyphRect.Top;
    public float NoteBottom => GlyphRect.Y;
    public bool OffsetLeft { get; set; }
    public bool OffsetRight { get; set; }
    public bool OverlappingAccidental { get; set; }

    /// <summary>Ledger lines, as staff positions: every line below the staff down to the note, or above up to it.</summary>
    public List<int> StaffLineSteps =>
        IsRest ? new List<int>()
        : Steps <= -2 ? Enumerable.Range(0, -Steps / 2).Select(i => -2 - 2 * i).ToList()
        : Steps >= 10 ? Enumerable.Range(0, (Steps - 8) / 2).Select(i => 10 + 2 * i).ToList()
        : new List<int>();

    public NoteFrame(ScoreOutline outline, MarkFrame mark, Note note, int chordStep)
    {
        _outline = outline;
        Note = note;
        ChordStep = chordStep;
        Steps = mark.Clef.GetSteps(note.NoteLetter, note.NoteOctave);
        Glyph = IsRest ? GlyphNames.ToRestGlyph(note.BeatFragment)
            : note.Flags.HasFlag(NoteFlag.Acciacatura) ? GlyphName.Acciacatura
            : GlyphNames.ToNoteHeadGlyph(note.BeatFragment);
        var size = Glyph.GetZSize(Options.Scale * (chordStep > 0 ? .6f : 1));
        var y = outline.GetStepY(Steps);
        // a whole rest hangs from the line above, a half rest sits on its line
        y = Glyph == GlyphName.RestWhole ? outline.GetStepY(Steps + 2) - size.Height / 2
            : Glyph == GlyphName.RestHalf ? y + size.Height / 2 : y;
        GlyphRect = new ZRect(0, y - size.Height / 2, size.Width, size.Height);
        if (note.Accidental != AccidentalSymbol.None && !IsRest)
        {
            AccidentalGlyph = GlyphNames.ToAccidentalGlyph(note.Accidental.ToSemitones());
            AccidentalRect.Size = AccidentalGlyph.Value.GetZSize(Options.Scale * (chordStep > 0 ? .6f : 1));
            AccidentalRect.Y = y - AccidentalRect.Height / 2;
        }
    }

    /// <summary>
    /// Places the head across: a second's head moves a head's width to the side, a grace note sits
    /// in its column left of the main notes; the accidental goes left of the head (a further width
    /// left when it would clash with the one beside it).
    /// </summary>
    public void ComputePosition()
    {
        var width = Options.GlyphNoteSize.Width;
        GlyphRect.X = (OffsetLeft ? -width : 0) + (OffsetRight ? width : 0)
            - (ChordStep > 0 ? width + ChordStep * GlyphName.Acciacatura.GetZSize(Options.Scale).Width * 1.5f : 0);
        AccidentalRect.X = GlyphRect.X - AccidentalRect.Width * (OverlappingAccidental ? 2 : 1);
    }

    public override string ToString() => $"<NoteFrame {Note} @{Steps}>";
}
