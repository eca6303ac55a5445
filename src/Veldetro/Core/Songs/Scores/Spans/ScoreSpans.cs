using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Spans;

public enum JumpType
{
    Repeat,
    Ending,
    Segno,
    Coda,
    ToCoda,
    Fine,
    AlFine,
    DcAlCoda,
    DcAlFine,
    DsAlCoda,
    DsAlFine
}

/// <summary>Curves between notes; the names equal the MusicXML element class names ("tied" is Tie).</summary>
public enum SlipType
{
    Tie,
    Slur,
    Glissando,
    Slide
}

public enum MeasureStyleType
{
    MultipleRest,
    MeasureRepeat,
    BeatRepeat,
    Slash
}

/// <summary>Text over the staff; Val1 is its font size in points.</summary>
public class WordsSpan : ScorePartSpan
{
    private static readonly Dictionary<string, long> CssSizes = new()
    {
        ["xx-small"] = 6, ["x-small"] = 8, ["small"] = 10, ["medium"] = 12, ["large"] = 14, ["x-large"] = 18, ["xx-large"] = 24
    };

    /// <summary>A CSS size name or a number of points; nothing or anything else is 0.</summary>
    public static long GetFontSize(string fontSize)
    {
        if (string.IsNullOrWhiteSpace(fontSize)) return 0;
        if (CssSizes.TryGetValue(fontSize.Trim(), out var size)) return size;
        return decimal.TryParse(fontSize, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var pt)
            ? (long)Math.Round(pt) : 0;
    }

    /// <summary>In engraving units, 15 to a point (a staff space is 5 points); 10 points when not given.</summary>
    public float FontSize => (Val1 is > 0 ? Val1.Value : 10) * 15f;

    /// <summary>A section heading written above the part at the beat.</summary>
    public static WordsSpan AddHeadingToScore(ScorePart part, long beat, string heading)
    {
        var span = part.AddSpanType<WordsSpan>(beat);
        span.Flags |= SpanFlag.Heading | SpanFlag.Above;
        span.SetSpanText(heading);
        return span;
    }
}

public class DynamicsSpan : ScorePartSpan
{
    public DynamicSymbol Dynamics { get; set; }

    /// <summary>A crescendo or diminuendo wedge.</summary>
    public bool IsHairpin => (Flags & (SpanFlag.Crescendo | SpanFlag.Diminuendo)) != 0;
}

public class LyricSpan : ScorePartSpan, ISpanNotes
{
    public char? Elision { get; set; }
    public SongSection? Section { get; set; }
}

public class TupletSpan : ScorePartSpan, ISpanNotes
{
    public NoteLength Actual { get; set; }
    public NoteLength Normal { get; set; }
}

public class SlipSpan : ScorePartSpan, ISpanNotes
{
    public SlipType Slip { get; set; }
}

public class JumpSpan : ScorePartSpan
{
    public JumpType JumpType { get; set; }

    /// <summary>A repeat is drawn by its barlines; the other jumps are written out.</summary>
    public bool ShouldEngraveText => JumpType != JumpType.Repeat;

    public string DisplayText => Text ?? JumpType.ToString();
}

public class TransposeSpan : ScorePartSpan
{
    public Transposition TranspositionChange { get; set; }
}

public class MeasureSpan : ScorePartSpan
{
    public MeasureStyleType StyleType { get; set; }
}

public class PedalSpan : ScorePartSpan { }

/// <summary>An octave shift; Val1 is its size (8, 15…).</summary>
public class OctaveSpan : ScorePartSpan { }
