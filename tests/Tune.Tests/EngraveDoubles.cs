/*
 * Test doubles that let the grading and engraving code run with no screen, keyboard, wall clock or
 * game loop. RecordingEngraver keeps each shape it is asked to draw under that shape's id, so a
 * later draw of the same id replaces the earlier one. When an attempt finishes, it copies the
 * grade on every note shape. TestKeys raises note-on and note-off events, and TestClock's time
 * changes only through Advance. FrameLoop has to be set as the current SynchronizationContext
 * before tasks start, so that their continuations are queued on it. They then run only when
 * RunPosted or Run pumps the queue on the calling thread.
 */
using System.Collections.Concurrent;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Time;
using Veldetro.Midi.Recording;

namespace Tune.Tests;

/// <summary>A graded engraver that keeps what it is asked to draw, each shape at its place on the page, and how grading went.</summary>
public class RecordingEngraver : IGradedEngraver
{
    /// <summary>
    /// A container's page position is its own position plus each ancestor's, summed through Parent;
    /// a root with no Parent just uses Position. For example, a parent at (10, 5) and a child at
    /// (3, 2) give the child X 13 and Y 7.
    /// </summary>
    public class Box : IEngravedContainer
    {
        public Box Parent { get; init; }
        public ZPoint Position { get; init; }
        public float X => Position.X + (Parent?.X ?? 0);
        public float Y => Position.Y + (Parent?.Y ?? 0);
    }

    /// <summary>A shape drawn: its kind (glyph, line, path or text), what and where (on the page).</summary>
    public record Shape(string Kind, EngraverOptions Opts, GlyphName? Glyph, ZPath Path, string Text)
        : IEngravedGlyph, IEngravedLine, IEngravedPath, IEngravedText
    {
        /// <summary>
        /// The page position is the container's position plus the local offset. The cast requires a
        /// container made by EngraveContainer here; any other container type throws
        /// InvalidCastException.
        /// </summary>
        public float X => ((Box)Opts.Container).X + Opts.LocalPosition.X;
        public float Y => ((Box)Opts.Container).Y + Opts.LocalPosition.Y;
        public EngravingStyle Style => Opts.Style;
    }

    /// <summary>
    /// Keyed by ShapeId, so redrawing an id overwrites the entry and holds only the latest drawing
    /// of each shape.
    /// </summary>
    public Dictionary<string, Shape> Shapes { get; } = new();
    public List<ZPoint> ExtraNotes { get; } = new();
    /// <summary>For each attempt finished, the grade each note's head showed.</summary>
    public List<Dictionary<string, GradedObject>> NoteGrades { get; } = new();
    /// <summary>
    /// Called with the grader when OnGoalComplete fires; when it is null, nothing happens.
    /// </summary>
    public Action<Grader> GoalComplete { get; set; }
    public bool SessionEnded { get; private set; }

    public IEnumerable<Shape> OfStyle(EngravingStyle style) => Shapes.Values.Where(s => s.Style == style);

    /// <summary>
    /// Shape implements all four engraved interfaces, so the `as` cast succeeds for each type the
    /// Engrave methods ask for.
    /// </summary>
    private T Keep<T>(Shape shape) where T : class
    {
        Shapes[shape.Opts.ShapeId] = shape;
        return shape as T;
    }

    /// <summary>
    /// An existing container is reused unchanged. Otherwise a new Box hangs under the parent, and a
    /// null parent casts to null, which makes a root.
    /// </summary>
    public IEngravedContainer EngraveContainer(EngravingStyle style, string uuid, ZPoint pos, ZSize size, IConstrainedBeatSpan range,
        IEngravedContainer existing, IEngravedContainer parentContainer, GradedObject grade) =>
        existing ?? new Box { Parent = (Box)parentContainer, Position = pos };

    public IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName) => Keep<IEngravedGlyph>(new Shape("glyph", opts, glyphName, null, null));
    public IEngravedLine EngraveLine(EngraverOptions opts) => Keep<IEngravedLine>(new Shape("line", opts, null, null, null));
    public IEngravedPath EngravePath(EngraverOptions opts, ZPath path) => Keep<IEngravedPath>(new Shape("path", opts, null, path, null));
    public IEngravedText EngraveText(EngraverOptions opts, string text) => Keep<IEngravedText>(new Shape("text", opts, null, null, text));
    public void EngraveExtraNote(ZPoint position) => ExtraNotes.Add(position);

    public ZTask OnSessionBegan(Grader grader) => ZTask.CompletedTask;
    public ZTask OnSessionEnded(Grader grader)
    {
        SessionEnded = true;
        return ZTask.CompletedTask;
    }
    public ZTask OnAttemptBeginning(Grader grader, GradedAttempt attempt) => ZTask.CompletedTask;
    /// <summary>
    /// The snapshot is taken at the moment the attempt finishes, so later redraws do not change it.
    /// The keys cannot clash because Shapes already holds one entry per id.
    /// </summary>
    public void OnAttemptFinished(Grader grader, GradedAttempt attempt) =>
        NoteGrades.Add(OfStyle(EngravingStyle.Note).ToDictionary(s => s.Opts.ShapeId, s => s.Opts.Grade));
    public ZTask OnGoalComplete(Grader grader, GradedAttempt attempt)
    {
        GoalComplete?.Invoke(grader);
        return ZTask.CompletedTask;
    }
    public void OnGradeUpdated(Grader grader, IncrementalGrade grade, bool fromNote) { }
    public bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes) => false;
    public void Dispose() { }
}

/// <summary>A MIDI keyboard the test plays.</summary>
public class TestKeys : IRecordingInputDevice
{
    public event EventHandler<MidiEvent> MidiEventForeground;

    public void Press(int semitone, int velocity = 80) => MidiEventForeground?.Invoke(this, new NoteOnEvent((SevenBitNumber)semitone, (SevenBitNumber)velocity));
    public void Release(int semitone) => MidiEventForeground?.Invoke(this, new NoteOffEvent((SevenBitNumber)semitone, (SevenBitNumber)0));
}

/// <summary>A clock that moves only when told.</summary>
public class TestClock : TimeProvider
{
    private long _ticks;
    /// <summary>
    /// With the frequency set to TimeSpan ticks per second, timestamps are TimeSpan ticks and
    /// elapsed time converts exactly. For example, Advance(0.5) adds 5,000,000 ticks, and any
    /// fraction below one tick is truncated.
    /// </summary>
    public override long TimestampFrequency => TimeSpan.TicksPerSecond;
    public override long GetTimestamp() => _ticks;
    public void Advance(decimal seconds) => _ticks += (long)(seconds * TimeSpan.TicksPerSecond);
}

/// <summary>One thread that runs the continuations posted to it when pumped, as a game's frame loop does.</summary>
public class FrameLoop : SynchronizationContext
{
    /// <summary>
    /// A concurrent queue, because Post may be called from any thread while the loop thread
    /// dequeues.
    /// </summary>
    private readonly ConcurrentQueue<(SendOrPostCallback, object)> _posted = new();

    /// <summary>
    /// Posting only enqueues the work; nothing runs until RunPosted or Run is called.
    /// </summary>
    public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue((d, state));

    /// <summary>
    /// Drains until the queue is empty, so work posted by a callback during the drain also runs in
    /// the same call.
    /// </summary>
    public void RunPosted()
    {
        while (_posted.TryDequeue(out var work)) work.Item1(work.Item2);
    }

    /// <summary>Pumps until the task is done.</summary>
    public T Run<T>(Task<T> task)
    {
        // Pumps posted work with a 1 ms pause between passes until the task finishes. Reading
        // Result then returns the value, or throws an AggregateException if the task faulted.
        while (!task.IsCompleted)
        {
            RunPosted();
            Thread.Sleep(1);
        }
        return task.Result;
    }
}
