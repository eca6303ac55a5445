using IZ.Core.Utils.Drawing;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Engraving.Engravings;

/// <summary>What a shape is, in drawing order: later styles draw over earlier ones.</summary>
public enum EngravingStyle
{
    Score, Staff, Measure,
    StaffLine, LedgerLine, BarLine,
    Clef, KeySignature, TimeSignature,
    Span, Text, Annotation,
    Rest, Accidental, Stem, Beam, Flag, Dot, Slip,
    Note, NoteTiming, ExtraNote, FadeIn, FadeOut
}

/// <summary>One shape to draw: where in its container (lower-left corner), how big, its style and the grade it shows.</summary>
public class EngraverOptions
{
    public string ShapeId { get; init; }
    public IEngravedContainer Container { get; init; }
    /// <summary>What the renderer made of this shape last time, to draw it again in place.</summary>
    public object Engraved { get; init; }
    public EngravingStyle Style { get; init; }
    public GradedObject Grade { get; init; }
    public ZPoint LocalPosition { get; init; } = new();
    public ZSize Size { get; init; } = new();
    public float Scale { get; init; } = 1;
    /// <summary>Units of x a beat number takes around the shape.</summary>
    public float MilliBeatScale { get; init; }
    public FontMetrics FontMetrics { get; init; }
    public float FontSize { get; init; }

    public override string ToString() => $"<{Style} {ShapeId} {LocalPosition} {Size}>";
}

// what a renderer hands back for each shape it drew
public interface IEngravedContainer { }
public interface IEngravedGlyph { }
public interface IEngravedLine { }
public interface IEngravedPath { }
public interface IEngravedText { }
