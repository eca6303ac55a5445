namespace Veldetro.Core.Songs.Scores;

/// <summary>
/// Ties of one staff waiting for their stop. A tie started in the current mark can only be
/// closed by a later mark, once the mark is finished.
/// </summary>
public class OpenTies
{
    private readonly List<Note> _pending = new();
    private readonly List<Note> _open = new();

    public void Open(Note start) => _pending.Add(start);

    /// <summary>The open start on the same line as the stop, preferring the same voice; null if none.</summary>
    public Note Close(Note stop)
    {
        var matches = _open.Where(n => n.NoteLetter == stop.NoteLetter && n.NoteOctave == stop.NoteOctave).ToList();
        var start = matches.LastOrDefault(n => n.Voice == stop.Voice) ?? matches.LastOrDefault();
        if (start != null) _open.Remove(start);
        return start;
    }

    /// <summary>The mark's own tie starts can now be closed.</summary>
    public void Finish(Mark mark)
    {
        var done = _pending.Where(n => n.Mark == mark || mark.Notes.Contains(n)).ToList();
        _open.AddRange(done);
        _pending.RemoveAll(done.Contains);
    }

    /// <summary>Drops every tie still waiting, at the end of a staff.</summary>
    public void FinishAll()
    {
        _pending.Clear();
        _open.Clear();
    }
}
