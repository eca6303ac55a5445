/*
 * Names the key modes; Minor and Aeolian, like Major and Ionian, give the same signature.
 */
namespace Veldetro.Core.Songs.Scores.Signatures;

/// <summary>The MusicXML key modes.</summary>
public enum SongKeyMode
{
    Major,
    Minor,
    Ionian,
    Dorian,
    Phrygian,
    Lydian,
    Mixolydian,
    Aeolian,
    Locrian
}
