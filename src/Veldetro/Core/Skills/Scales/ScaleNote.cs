using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Scales;

/// <summary>
/// A note of an exercise in a key: its name and how many octaves above the run's starting octave
/// it lies (counted from the tonic, so in G major the C after B is still octave 0); or a rest.
/// </summary>
public class ScaleNote
{
    public KeySignature Key { get; }
    public NoteProperName Note { get; }
    public short Octave { get; }
    public bool IsRest { get; }
    public bool IsFirstNote { get; set; }
    public bool IsFinalNote { get; set; }

    public ScaleNote(KeySignature key, NoteProperName note, short octave, bool isRest)
    {
        Key = key;
        Note = note;
        Octave = octave;
        IsRest = isRest;
    }

    /// <summary>Steps above the tonic in the key's scale; -1 for a note outside it.</summary>
    public int Degree => Key.Scale.Notes.IndexOf(Note);

    public ScaleNote Clone() => new(Key, Note, Octave, IsRest) { IsFirstNote = IsFirstNote, IsFinalNote = IsFinalNote };

    /// <summary>The note a number of scale steps and octaves away; a note outside the scale moves by octaves only.</summary>
    public ScaleNote Shift(int degrees, int octaves)
    {
        if (degrees == 0 || Degree < 0) return new ScaleNote(Key, Note, (short)(Octave + octaves), IsRest);
        var step = Degree + degrees;
        return new ScaleNote(Key, Key.Scale.Notes[(step % 7 + 7) % 7], (short)(Octave + octaves + (int)Math.Floor(step / 7.0)), IsRest);
    }

    /// <summary>The sounding pitch when the run starts in the given octave; null for a rest.</summary>
    public NotePitch ToPitch(ushort startOctave)
    {
        if (IsRest) return null;
        var above = (int)NoteProperNames.ToNoteName(Note).Subtract(Key.Tonic);
        return NotePitch.FromSemitoneNumber(null, (short)((startOctave + Octave) * 12 + (int)Key.Tonic + above));
    }
}
