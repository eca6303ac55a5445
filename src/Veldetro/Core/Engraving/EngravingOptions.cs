using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Serilog;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Engraving;

/// <summary>How a score is shown while it is played; only the endless scroll is laid out so far (one row).</summary>
public enum EngravingVisualization
{
    InfiniteScroll
}

[Flags]
public enum EngravingFlags
{
    None = 0,
    /// <summary>Leaves out the section headings.</summary>
    HideSections = 1 << 0
}

/// <summary>
/// What is laid out and how big. Lengths are engraving units (a staff space is 75 at scale 1);
/// y grows upward from the bottom of a measure's box, which holds the five staff lines with room
/// above and below.
/// </summary>
public class EngravingOptions
{
    public IZContext Context { get; init; }
    public ILogger Log => Context?.Log;
    public EngravingVisualization Visualization { get; init; }
    public EngravingFlags Flags { get; init; }
    /// <summary>The parts drawn, by instrument; null for all.</summary>
    public List<InstrumentType> IncludedInstruments { get; init; }
    /// <summary>The one staff drawn; null for all.</summary>
    public long? StaffIdx { get; init; }
    public float Scale { get; init; } = 1;

    public float StaffSpace => GlyphNames.StaffSpace * Scale;
    public float StavesHeight => 4 * StaffSpace;
    public float MeasureHeightAboveBelow => 2 * StaffSpace;
    public float MeasureHeight => StavesHeight + 2 * MeasureHeightAboveBelow;
    public float StaffGap => 2 * StaffSpace;
    /// <summary>Room a quarter note's beat takes; shorter beats keep at least their marks' width.</summary>
    public float QuarterWidth => 4 * StaffSpace;
    public float MeasurePad => StaffSpace;
    public float AnnotationPad => StaffSpace / 3;
    public float KeyClefPad => StaffSpace / 2;
    public float StemWidth => .12f * StaffSpace;
    public float BeamHeight => .5f * StaffSpace;
    public float PedalLineHeight => StaffSpace / 2;
    public float BracketHeight => StaffSpace;
    public float DynamicsHeight => 1.4f * StaffSpace;
    public float DynamicsOverlap => .2f * StaffSpace;
    public float TupletHeight => 1.2f * StaffSpace;
    public float WordsFontSize => 150 * Scale;
    public ZSize GlyphNoteSize => GlyphName.NoteQuarter.GetZSize(Scale);
    public ZSize GlyphAccidentalSize => GlyphName.Sharp.GetZSize(Scale);

    public FontMetrics GetFontMetrics(EngravingFontFace face) => new(face);
}

[Flags]
public enum EngravingFontFace
{
    Normal = 0,
    Bold = 1 << 0,
    Italic = 1 << 1,
    /// <summary>The music text font, for chord symbols.</summary>
    Music = 1 << 2
}

/// <summary>A text font's name and size: each character is about half an em wide (bold a little wider), a line one em tall.</summary>
public class FontMetrics
{
    public EngravingFontFace Face { get; }
    public string FontName => Face.HasFlag(EngravingFontFace.Music) ? "music-text" : $"text-{Face.ToString().ToLowerInvariant().Replace(", ", "-")}";
    public int UnitsPerEm => 1000;

    public FontMetrics(EngravingFontFace face) { Face = face; }

    public ZSize MeasureText(string text, float fontSize) =>
        new(text.Length * fontSize * (Face.HasFlag(EngravingFontFace.Bold) ? .55f : .5f), fontSize);
}
