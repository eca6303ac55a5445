using System.Collections.Generic;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>An element that becomes a score span and may carry a color.</summary>
public interface IScoreSpanXml
{
    string Color { get; }
}

/// <summary>A span element with font and text decoration attributes.</summary>
public interface IScoreFontXml : IScoreSpanXml
{
    string FontSize { get; }
    string FontStyle { get; }
    string FontWeight { get; }
    uint? LineThrough { get; }
    uint? Overline { get; }
    uint? Underline { get; }
}

/// <summary>An ornament placed above or below a note.</summary>
public interface IOrnamentXml
{
    string Placement { get; }
}

/// <summary>An ornament with trill-sound playback attributes.</summary>
public interface IOrnamentExtendedXml : IOrnamentXml
{
    bool? Accelerate { get; }
    decimal? Beats { get; }
    decimal? SecondBeat { get; }
    decimal? LastBeat { get; }
    string StartNote { get; }
    string TrillStep { get; }
    string TwoNoteTurn { get; }
}

/// <summary>A turn, which may be slashed.</summary>
public interface ITurnXml : IOrnamentExtendedXml
{
    bool? Slash { get; }
}

/// <summary>A mordent, with the compound-ornament attributes.</summary>
public interface IMordentXml : IOrnamentExtendedXml
{
    string Approach { get; }
    string Departure { get; }
    bool? Long { get; }
}

/// <summary>A line that joins notes: slur, tie, glissando or slide.</summary>
public interface ISlipXml
{
    string Type { get; }
    uint? Number { get; }
    string Color { get; }
    string LineType { get; }
}

/// <summary>A tie or slur, drawn over or under the notes.</summary>
public interface ITieSlurXml
{
    string Orientation { get; }
    string Placement { get; }
}

/// <summary>An element with line attributes like a bracket's.</summary>
public interface IBracketXml
{
}

/// <summary>The actual or normal part of a tuplet's displayed ratio.</summary>
public interface ITupletActualNormalXml
{
    TupletNumber TupletNumber { get; }
    TupletType TupletType { get; }
    List<TupletDot> TupletDot { get; }
}
