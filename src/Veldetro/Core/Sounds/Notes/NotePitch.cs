using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Sounds.Notes;

/// <summary>A sounding pitch: pitch class and octave, whose semitone number is the MIDI note.</summary>
public class NotePitch : TransientObject
{
    public NoteName NoteName { get; }
    public ushort OctaveNum { get; }

    public NotePitch(IZContext context, NoteName noteName, ushort octaveNum) : base(context)
    {
        NoteName = noteName;
        OctaveNum = octaveNum;
    }

    public short ToSemitoneNumber() => (short)(OctaveNum * 12 + (int)NoteName);

    /// <summary>Semitones from the other pitch up to this one (negative when this is lower).</summary>
    public int GetSemitoneDistanceFrom(NotePitch other) => ToSemitoneNumber() - other.ToSemitoneNumber();

    public static NotePitch FromSemitoneNumber(IZContext context, short semitone) =>
        new(context, (NoteName)(semitone % 12), (ushort)(semitone / 12));

    public static NotePitch FromNoteName(NoteName name, ushort octave) => new(null, name, octave);

    public static NotePitch FromLetter(NoteLetter letter, ushort octave) => new(null, NoteLetters.ToNoteName(letter), octave);

    /// <summary>
    /// The pitch as a note spelled for the key: an accidental is written only where the key does
    /// not already give the letter that alteration.
    /// </summary>
    public Note ToNote(KeySignature key, long beat, long duration)
    {
        var proper = key.GetNoteProperName(NoteName);
        var letter = NoteProperNames.ToNoteLetter(proper);
        var alter = NoteProperNames.GetAlteration(proper);
        // B# and Cb cross the octave line of their letter.
        var natural = (int)NoteLetters.ToNoteName(letter) + alter;
        var octave = OctaveNum + (natural < 0 ? 1 : natural > 11 ? -1 : 0);
        return new Note
        {
            Context = Context,
            NoteLetter = letter,
            NoteOctave = (ushort)octave,
            Accidental = alter == key.GetAlteration(letter) ? AccidentalSymbol.None
                : alter == 0 ? AccidentalSymbol.Natural : AccidentalSymbols.FromSemitones(alter),
            BeatNumber = beat,
            BeatDuration = duration,
            KeySignature = key
        };
    }

    public override string ToString() => $"{NoteName}{OctaveNum}";
}
