// Stand-in for the sfizz sample-player library's binding (one synth a loaded .sfz file), which can't be
// had: loading and the notes sent are accepted and logged; no sound is made.
namespace Sfizz;

public sealed class SfizzSynth : IDisposable
{
    public string File { get; private set; }

    public bool LoadFile(string path)
    {
        File = path;
        Serilog.Log.Debug("[SFIZZ] load {path}", path);
        return true;
    }

    public void SendNoteOn(int delay, int note, int velocity) => Serilog.Log.Debug("[SFIZZ] {file} on {note} {velocity}", File, note, velocity);
    public void SendNoteOff(int delay, int note, int velocity) => Serilog.Log.Debug("[SFIZZ] {file} off {note}", File, note);
    public void Dispose() => Serilog.Log.Debug("[SFIZZ] free {file}", File);
}
