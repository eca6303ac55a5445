/*
 * Gathers what a score import finds as it runs and what it reports. ChunkEvents holds chord and
 * chunk-break beats. SegmentEvents holds segment, section and heading starts, which
 * ScorePart.FinalizeImport uses to cut segments. Detail, unsupported, warning, error and exception
 * lists fill as messages arrive. FinishImport writes the chosen kinds of message to the log.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Skills.Chords;

namespace Veldetro.Core.Songs.Scores;

/// <summary>Something noted at a beat while importing: a chord, a reason to start a chunk, or a segment start.</summary>
public class ChunkEvent
{
    public long BeatNumber { get; set; }
    public KeyedHarmony Chord { get; set; }
    public string Reason { get; set; }
    public SongSection? Section { get; set; }
    public string Heading { get; set; }
}

/// <summary>A score being imported, with what was found along the way and what went wrong.</summary>
public class ScoreImport : TransientObject
{
    public Score Score { get; }
    public List<ChunkEvent> ChunkEvents { get; } = new();
    public List<ChunkEvent> SegmentEvents { get; } = new();
    public List<string> Details { get; } = new();
    public List<string> Unsupported { get; } = new();
    public List<string> Warnings { get; } = new();
    public List<string> Errors { get; } = new();
    public List<Exception> Exceptions { get; } = new();
    public int FingeringCount { get; set; }

    public ScoreImport(IZContext context, Score score = null) : base(context)
    {
        // With no score given, a new one is made, bound to the context, with a fresh 32-digit hex
        // id.
        Score = score ?? new Score { Context = context, Id = Guid.NewGuid().ToString("N") };
    }

    public void AddChord(long beat, KeyedHarmony chord) => ChunkEvents.Add(new ChunkEvent { BeatNumber = beat, Chord = chord, Reason = "Chord" });

    /// <summary>
    /// The reason may be null.
    /// </summary>
    public void AddChunk(long beat, string reason = null) => ChunkEvents.Add(new ChunkEvent { BeatNumber = beat, Reason = reason });

    /// <summary>
    /// FinalizeImport only breaks at beats above zero and before the part's end, and each beat only
    /// once.
    /// </summary>
    public void AddSegment(long beat, string reason) => SegmentEvents.Add(new ChunkEvent { BeatNumber = beat, Reason = reason });

    /// <summary>
    /// FinalizeImport copies the section to the segment that starts at exactly this beat.
    /// </summary>
    public void AddSection(long beat, SongSection section) => SegmentEvents.Add(new ChunkEvent { BeatNumber = beat, Section = section, Reason = "Section" });

    public void AddHeading(long beat, string heading) => SegmentEvents.Add(new ChunkEvent { BeatNumber = beat, Heading = heading, Reason = "Heading" });

    /// <summary>
    /// AddDetails("Tempo", "x") stores "[Tempo] x"; warnings and errors use the same shape.
    /// </summary>
    public void AddDetails(string category, string message) => Details.Add($"[{category}] {message}");

    /// <summary>Each unsupported feature is listed once.</summary>
    public void AddUnsupported(string feature)
    {
        // Compares strings exactly and keeps them in the order first seen; a feature spelled
        // another way counts again.
        if (!Unsupported.Contains(feature)) Unsupported.Add(feature);
    }

    public void AddWarning(string category, string message, Exception ex = null)
    {
        Warnings.Add($"[{category}] {message}");
        // The exception is logged only under the Exceptions flag, not under Warning.
        if (ex != null) Exceptions.Add(ex);
    }

    public void AddError(string category, string message) => Errors.Add($"[{category}] {message}");

    /// <summary>Writes the messages of the kinds asked for to the log.</summary>
    public void FinishImport(LoggingFlags flags)
    {
        // Each kind is checked on its own, so None logs nothing.
        if (flags.HasFlag(LoggingFlags.Details)) foreach (var d in Details) ZContexts.Debug(Log, "[IMPORT] {detail}", d);
        // All unsupported features go out as one line, joined by ", ".
        if (flags.HasFlag(LoggingFlags.Unsupported) && Unsupported.Any())
            ZContexts.Information(Log, "[IMPORT] unsupported: {features}", string.Join(", ", Unsupported));
        if (flags.HasFlag(LoggingFlags.Warning)) foreach (var w in Warnings) ZContexts.Warning(Log, "[IMPORT] {warning}", w);
        if (flags.HasFlag(LoggingFlags.Error)) foreach (var e in Errors) ZContexts.Error(Log, "[IMPORT] {error}", e);
        if (flags.HasFlag(LoggingFlags.Exceptions)) foreach (var ex in Exceptions) ZContexts.Error(Log, ex, "[IMPORT] {message}", ex.Message);
    }

    public override string ToString() => $"<Import {Score} W:{Warnings.Count} E:{Errors.Count} U:{Unsupported.Count}>";
}
