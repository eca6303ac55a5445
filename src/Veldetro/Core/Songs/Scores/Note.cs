using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores;

/// <summary>A written note or rest: staff letter and octave, accidental, length and markings.</summary>
public class Note : ApiObject, IHaveId<long>, IBeatSpan
{
    private long _beatNumber;
    private KeySignature _keySignature;

    public long Id { get; set; }
    public long BeatDuration { get; set; }
    public BeatFragment BeatFragment { get; set; }
    public byte DotCount { get; set; }
    public byte? RenderStaff { get; set; }
    public NoteFlag Flags { get; set; }
    public NoteHead NoteHead { get; set; }
    public NoteLetter NoteLetter { get; set; }
    public ushort NoteOctave { get; set; }
    public AccidentalSymbol Accidental { get; set; }
    public ArticulationSymbol Articulation { get; set; }
    public TechnicalSymbol Technical { get; set; }
    public FingerNumber Fingering { get; set; }
    public List<Ornament> Ornaments { get; set; } = new();

    [JsonIgnore] public Mark Mark { get; set; }

    public override void SetParent(ApiObject parent) => Mark = parent as Mark;

    /// <summary>The mark's beat; a note outside a mark keeps its own.</summary>
    public long BeatNumber
    {
        get => Mark?.BeatNumber ?? _beatNumber;
        set => _beatNumber = value;
    }

    [JsonIgnore]
    public KeySignature KeySignature
    {
        get => Mark?.Measure?.KeySignature ?? _keySignature ?? new KeySignature();
        set => _keySignature = value;
    }

    public ushort Voice => Mark?.Voice ?? 0;

    public long MarkMeasureId => Mark?.Measure?.Id ?? 0;

    public long MarkMeasureStaffId => Mark?.Measure?.Staff?.Id ?? 0;

    /// <summary>How far the part moves on after this note: chord and grace notes don't move it.</summary>
    public long AdvanceBeats => Flags.HasFlag(NoteFlag.Chord) || Flags.IsGraceNote() ? 0 : BeatDuration;

    /// <summary>
    /// Semitones the letter is raised or lowered: by its own accidental, else by one earlier in the
    /// measure on the same line, else by the key signature.
    /// </summary>
    public int NoteAlter
    {
        get
        {
            if (Accidental != AccidentalSymbol.None) return (int)Math.Round(Accidental.ToSemitones());
            var earlier = Mark?.Measure?.Marks.Where(m => m.BeatNumber < BeatNumber).SelectMany(m => m.Notes)
                .LastOrDefault(n => n.NoteLetter == NoteLetter && n.NoteOctave == NoteOctave && n.Accidental != AccidentalSymbol.None);
            return earlier != null ? (int)Math.Round(earlier.Accidental.ToSemitones()) : KeySignature.GetAlteration(NoteLetter);
        }
    }

    [JsonIgnore]
    public NotePitch Pitch => NotePitch.FromSemitoneNumber(Context,
        (short)(NoteOctave * 12 + (int)NoteLetters.ToNoteName(NoteLetter) + NoteAlter));

    /// <summary>The spelled name, such as "F♯".</summary>
    public string NoteUnicode => NoteProperNames.FromLetter(NoteLetter, NoteAlter) is { } proper
        ? NoteProperNames.ToNoteString(proper)
        : NoteLetter + AccidentalSymbols.FromSemitones(NoteAlter).ToUnicode();

    public string GetScoreUuid() => ModelId.CreateChildId(Mark?.GetScoreUuid(), Id.ToString());

    public override string ToString() => Flags.HasFlag(NoteFlag.Rest) ? $"rest/{BeatDuration}" : $"{NoteUnicode}{NoteOctave}/{BeatDuration}";
}
