namespace Veldetro.Core.Recording;

/// <summary>
/// Notes played as they are played, timed in score seconds: the stream's own clock (RawTime) from
/// the start of recording, times the tempo multiplier, plus the offset.
/// </summary>
public interface IRecordingStream : IDisposable
{
    bool IsActive { get; }
    decimal RawTime { get; }
    decimal CurrentTime { get; }
    decimal OffsetTime { get; set; }
    decimal TempoMultiplier { get; set; }
    /// <summary>The notes held down now.</summary>
    IEnumerable<PlayedNote> PressedNotes { get; }
    event EventHandler<PlayedNote> OnNotePressed;
    event EventHandler<PlayedNote> OnNoteReleased;
    /// <summary>Starts (or goes on) recording; reset starts the clock again from 0.</summary>
    void StartRecording(bool reset);
    void StopRecording();
}
