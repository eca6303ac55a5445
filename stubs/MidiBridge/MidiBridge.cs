// Stand-in for the native MIDI device plug-in (Audio.Midi.Shared: the platform bridges MidiINDeviceSTANDALONE
// and MidiOUTDeviceSTANDALONE that the app's MIDI managers open), which can't be had. There is one input
// port, "Host Keyboard MIDI": it delivers the notes the host is given (NoteOn/NoteOff below), queued as the
// native side queues them until the app pops them. The output port accepts and logs.
using System.Collections.Concurrent;

namespace Audio.Midi.Shared;

public enum MidiCommandCode : byte { NoteOff = 0x80, NoteOn = 0x90 }

/// <summary>A channel message: its command (the status byte without the channel) and two data bytes.</summary>
public interface IMidiEvent
{
    int Command { get; }
    int Data1 { get; }
    int Data2 { get; }
}

public readonly record struct MidiMessage(int DeviceId, int Command, int Data1, int Data2) : IMidiEvent;

public interface IMidiInputBridge : IDisposable
{
    bool Init();
    int GetDeviceCount();
    string GetDeviceName(int index);
    /// <summary>Opens the port and returns the device id its messages carry.</summary>
    int ConnectDevice(int index, bool sysEx);
    /// <summary>1 with the oldest message of an open port (left queued on a peek), 0 when none waits.</summary>
    int PopMessage(out MidiMessage message, bool peek);
}

public interface IMidiOutputBridge : IDisposable
{
    bool Init();
}

public class MidiINDeviceSTANDALONE : IMidiInputBridge
{
    private static readonly string[] Ports = { "Host Keyboard MIDI" };
    private static readonly ConcurrentQueue<MidiMessage> Received = new();
    private static readonly ConcurrentDictionary<int, bool> Open = new();

    /// <summary>What the host hands on: a key pressed on the host keyboard port.</summary>
    public static void NoteOn(int pitch, int velocity = 64) => Receive(MidiCommandCode.NoteOn, pitch, velocity);
    public static void NoteOff(int pitch, int velocity = 0) => Receive(MidiCommandCode.NoteOff, pitch, velocity);

    private static void Receive(MidiCommandCode command, int pitch, int velocity)
    {
        if (pitch is < 0 or > 127 || velocity is < 0 or > 127) throw new ArgumentOutOfRangeException(nameof(pitch), $"{pitch}/{velocity}: MIDI data is 0-127");
        Received.Enqueue(new MidiMessage(0, (int)command, pitch, velocity));
    }

    public bool Init()
    {
        Serilog.Log.Debug("[MIDI-NATIVE] input init: {ports}", Ports);
        return true;
    }

    public int GetDeviceCount() => Ports.Length;
    public string GetDeviceName(int index) => Ports[index];

    public int ConnectDevice(int index, bool sysEx)
    {
        Open[index] = true;
        Serilog.Log.Debug("[MIDI-NATIVE] input {port} open (sysex {sysEx})", Ports[index], sysEx);
        return index;
    }

    public int PopMessage(out MidiMessage message, bool peek)
    {
        // Messages of ports nobody opened are dropped, as the device drops them.
        while (Received.TryPeek(out message))
        {
            if (Open.ContainsKey(message.DeviceId)) return peek || Received.TryDequeue(out message) ? 1 : 0;
            Received.TryDequeue(out _);
        }
        return 0;
    }

    public void Dispose()
    {
        Open.Clear();
        Serilog.Log.Debug("[MIDI-NATIVE] input closed");
    }
}

public class MidiOUTDeviceSTANDALONE : IMidiOutputBridge
{
    public bool Init()
    {
        Serilog.Log.Debug("[MIDI-NATIVE] output init");
        return true;
    }

    public void Dispose() => Serilog.Log.Debug("[MIDI-NATIVE] output closed");
}
