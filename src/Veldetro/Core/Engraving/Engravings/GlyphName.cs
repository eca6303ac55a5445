/*
 * Names the music glyphs a renderer draws and turns score values into them: clef signs, jumps,
 * accidentals, note and rest durations, flags, time signature digits and dynamic letters. A
 * glyph's box comes from a table of widths and heights in staff spaces, multiplied by StaffSpace
 * and the caller's scale, so layout code can size a glyph before it is drawn. Time signature
 * digits and dynamic letters have no table entries and get fixed boxes instead. Which box they get
 * depends on where the glyph sits in the enum, so the enum's order is part of how sizing and digit
 * lookup work.
 */
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Engraving.Engravings;

/// <summary>The music glyphs drawn (SMuFL's, such as noteheadBlack, gClef, accidentalSharp); a renderer finds each sprite by name.</summary>
public enum GlyphName
{
    NoteBreve, NoteWhole, NoteHalf, NoteQuarter,
    RestWhole, RestHalf, RestQuarter, Rest8th, Rest16th, Rest32nd, Rest64th,
    Flag8thUp, Flag8thDown, Flag16thUp, Flag16thDown, Flag32ndUp, Flag32ndDown,
    GClef, FClef, CClef, PercussionClef, TabClef,
    Sharp, Flat, Natural, DoubleSharp, DoubleFlat,
    /// <summary>
    /// These must stay consecutive and in digit order, because ToTimeSigGlyph reaches each one by
    /// adding the digit to TimeSig0.
    /// </summary>
    TimeSig0, TimeSig1, TimeSig2, TimeSig3, TimeSig4, TimeSig5, TimeSig6, TimeSig7, TimeSig8, TimeSig9,
    NoteDot, Arpeggio, Acciacatura,
    Trill, Tr, Grupetto, MordentUpper, MordentLower, Tremolo,
    Accent, StrongAccentUp, Staccatissimo, Tenuto, Fermata, Breath, Caesura,
    Pedal, Segno, Coda, RepeatDots,
    /// <summary>
    /// These must stay last: GetZSize gives every value from DynamicP onward the letter box, and
    /// any other glyph missing from the table gets the digit box.
    /// </summary>
    DynamicP, DynamicM, DynamicF, DynamicS, DynamicZ, DynamicR, DynamicN
}

/// <summary>
/// Turns score values into glyphs and sizes glyphs; StaffSpace is the unit that turns the table's
/// staff spaces into engraving units.
/// </summary>
public static class GlyphNames
{
    /// <summary>Engraving units in a staff space at scale 1.</summary>
    public const float StaffSpace = 75;

    // width and height of each glyph's box in staff spaces
    private static readonly Dictionary<GlyphName, (float W, float H)> Sizes = new()
    {
        [GlyphName.NoteBreve] = (2.2f, 1), [GlyphName.NoteWhole] = (1.7f, 1), [GlyphName.NoteHalf] = (1.33f, 1), [GlyphName.NoteQuarter] = (1.33f, 1),
        [GlyphName.RestWhole] = (1.2f, .5f), [GlyphName.RestHalf] = (1.2f, .5f), [GlyphName.RestQuarter] = (1.1f, 2.8f), [GlyphName.Rest8th] = (1, 1.7f),
        [GlyphName.Rest16th] = (1.3f, 2.7f), [GlyphName.Rest32nd] = (1.5f, 3.7f), [GlyphName.Rest64th] = (1.7f, 4.7f),
        [GlyphName.Flag8thUp] = (1, 3.2f), [GlyphName.Flag8thDown] = (1, 3.2f), [GlyphName.Flag16thUp] = (1, 3.3f), [GlyphName.Flag16thDown] = (1, 3.3f),
        [GlyphName.Flag32ndUp] = (1, 4), [GlyphName.Flag32ndDown] = (1, 4),
        [GlyphName.GClef] = (2.7f, 6.8f), [GlyphName.FClef] = (2.7f, 3.1f), [GlyphName.CClef] = (2.8f, 4), [GlyphName.PercussionClef] = (1, 2), [GlyphName.TabClef] = (1.3f, 4.4f),
        [GlyphName.Sharp] = (1, 2.8f), [GlyphName.Flat] = (.9f, 2.3f), [GlyphName.Natural] = (.7f, 2.7f), [GlyphName.DoubleSharp] = (1, 1), [GlyphName.DoubleFlat] = (1.6f, 2.3f),
        [GlyphName.NoteDot] = (.4f, .4f), [GlyphName.Arpeggio] = (.9f, 1), [GlyphName.Acciacatura] = (1, 1),
        [GlyphName.Trill] = (1.9f, 1.6f), [GlyphName.Tr] = (1.6f, 1.6f), [GlyphName.Grupetto] = (1.8f, .9f), [GlyphName.MordentUpper] = (2, 1),
        [GlyphName.MordentLower] = (2, 1.2f), [GlyphName.Tremolo] = (1, 1),
        [GlyphName.Accent] = (1.4f, 1), [GlyphName.StrongAccentUp] = (1, 1.1f), [GlyphName.Staccatissimo] = (.4f, .9f), [GlyphName.Tenuto] = (1.3f, .2f),
        [GlyphName.Fermata] = (2.4f, 1.3f), [GlyphName.Breath] = (.8f, 1), [GlyphName.Caesura] = (1.5f, 2),
        [GlyphName.Pedal] = (2.6f, 1.5f), [GlyphName.Segno] = (2, 2.7f), [GlyphName.Coda] = (2.7f, 3.2f), [GlyphName.RepeatDots] = (.4f, 1.4f),
    };

    /// <summary>The glyph's box in engraving units; time signature digits are 1.8 by 2 spaces, dynamics letters 1.3 by 1.4.</summary>
    public static ZSize GetZSize(this GlyphName glyph, float scale)
    {
        // Example: TimeSig3 at scale 1 has no table entry and sits before DynamicP, so it takes
        // (1.8, 2), which gives 135 by 150 units. A quarter head at a grace note's scale of .6
        // gives 1.33 × 75 × .6 ≈ 59.9 by 45.
        var (w, h) = Sizes.TryGetValue(glyph, out var s) ? s : glyph >= GlyphName.DynamicP ? (1.3f, 1.4f) : (1.8f, 2f);
        return new ZSize(w * StaffSpace * scale, h * StaffSpace * scale);
    }

    /// <summary>
    /// Any sign not listed, treble included, falls back to the G clef.
    /// </summary>
    public static GlyphName ToGlyphName(this ClefSign sign) => sign switch
    {
        ClefSign.Bass => GlyphName.FClef,
        ClefSign.Alto => GlyphName.CClef,
        ClefSign.Percussion => GlyphName.PercussionClef,
        ClefSign.Tab => GlyphName.TabClef,
        _ => GlyphName.GClef
    };

    /// <summary>
    /// Only segno and coda jumps have a glyph, and to-coda shares the coda sign; every other jump
    /// returns null, so callers must check.
    /// </summary>
    public static GlyphName? ToGlyphName(this JumpType jump) => jump switch
    {
        JumpType.Segno => GlyphName.Segno,
        JumpType.Coda or JumpType.ToCoda => GlyphName.Coda,
        _ => null
    };

    /// <summary>The accidental drawn for a number of semitones; quarter tones and beyond round to the nearest.</summary>
    public static GlyphName ToAccidentalGlyph(double semitones) => Math.Round(semitones) switch
    {
        >= 2 => GlyphName.DoubleSharp,
        1 => GlyphName.Sharp,
        0 => GlyphName.Natural,
        -1 => GlyphName.Flat,
        _ => GlyphName.DoubleFlat
    };

    /// <summary>
    /// Quarter and every value the switch does not match share the filled head; the breve head also
    /// covers any fragment ordered above Breve.
    /// </summary>
    public static GlyphName ToNoteHeadGlyph(BeatFragment fragment) => fragment switch
    {
        >= BeatFragment.Breve => GlyphName.NoteBreve,
        BeatFragment.Whole => GlyphName.NoteWhole,
        BeatFragment.Half => GlyphName.NoteHalf,
        _ => GlyphName.NoteQuarter
    };

    /// <summary>
    /// Whole and anything ordered above it get the whole rest; a fragment that matches none of the
    /// cases gets the 64th rest.
    /// </summary>
    public static GlyphName ToRestGlyph(BeatFragment fragment) => fragment switch
    {
        >= BeatFragment.Whole => GlyphName.RestWhole,
        BeatFragment.Half => GlyphName.RestHalf,
        BeatFragment.Quarter => GlyphName.RestQuarter,
        BeatFragment.Eighth => GlyphName.Rest8th,
        BeatFragment.Sixteenth => GlyphName.Rest16th,
        BeatFragment.ThirtySecond => GlyphName.Rest32nd,
        _ => GlyphName.Rest64th
    };

    /// <summary>The flag of an unbeamed note shorter than a quarter; null for longer notes.</summary>
    public static GlyphName? ToFlagGlyph(BeatFragment fragment, bool stemDown) => fragment switch
    {
        >= BeatFragment.Quarter => null,
        BeatFragment.Eighth => stemDown ? GlyphName.Flag8thDown : GlyphName.Flag8thUp,
        BeatFragment.Sixteenth => stemDown ? GlyphName.Flag16thDown : GlyphName.Flag16thUp,
        _ => stemDown ? GlyphName.Flag32ndDown : GlyphName.Flag32ndUp
    };

    /// <summary>
    /// Example: '7' - '0' is 7, so TimeSig0 + 7 is TimeSig7.
    /// </summary>
    public static GlyphName ToTimeSigGlyph(char digit) => GlyphName.TimeSig0 + (digit - '0');
}

/// <summary>
/// The None check is needed because "none", lowercased, holds two n's and would otherwise yield two
/// DynamicN glyphs. Letters of the name outside pmfsrzn are dropped, and f is the fallback case.
/// </summary>
public static class DynamicSymbols
{
    /// <summary>The letters a dynamic is written with, one glyph each: mf is m then f.</summary>
    public static List<GlyphName> ToGlyphNames(DynamicSymbol dynamics) =>
        dynamics == DynamicSymbol.None ? new List<GlyphName>() :
        dynamics.ToString().ToLowerInvariant().Where(c => "pmfsrzn".Contains(c)).Select(c => c switch
        {
            'p' => GlyphName.DynamicP, 'm' => GlyphName.DynamicM, 's' => GlyphName.DynamicS, 'z' => GlyphName.DynamicZ,
            'r' => GlyphName.DynamicR, 'n' => GlyphName.DynamicN, _ => GlyphName.DynamicF
        }).ToList();
}
