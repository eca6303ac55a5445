// Stand-in for the JUCE audio plug-in's bridge (Audio.Wave.Juce.JuceAudioBridge), which can't be had: the
// native audio engine's log hook and its input devices. There is one input, "Host Microphone"; opening and
// closing it are accepted and logged, and no sound reaches it, so its data callback is never called.
namespace Audio.Wave.Juce;

public static class JuceAudioBridge
{
    public delegate void LogCallbackDelegate(string msg);
    public delegate void InputDataDelegate(string device, byte[] data, int numChannels);

    private static readonly string[] Inputs = { "Host Microphone" };
    private static LogCallbackDelegate _log;

    public static void Initialize(LogCallbackDelegate log)
    {
        _log = log;
        // The native engine calls back from its own thread later, never inside Initialize.
        UnityEngine.PlayerLoop.Post(() => _log?.Invoke($"audio engine up, inputs: {string.Join(", ", Inputs)}"));
    }

    public static string[] GetInputDevices() => Inputs.ToArray();

    public static bool OpenInput(string device, InputDataDelegate onData)
    {
        var found = Inputs.Contains(device);
        _log?.Invoke(found ? $"input {device} open" : $"no input {device}");
        return found;
    }

    public static void CloseInput(string device) => _log?.Invoke($"input {device} closed");
}
