// Stand-in for Unity's device-simulator-aware application facts (UnityEngine.Device.Application), which
// can't be had here: outside the editor's simulator it forwards to UnityEngine.Application.
namespace UnityEngine.Device;

public static class Application
{
    public static event UnityEngine.Application.LogCallback logMessageReceivedThreaded
    {
        add => UnityEngine.Application.logMessageReceivedThreaded += value;
        remove => UnityEngine.Application.logMessageReceivedThreaded -= value;
    }
    public static string persistentDataPath => UnityEngine.Application.persistentDataPath;
    public static string temporaryCachePath => UnityEngine.Application.temporaryCachePath;
    public static string version => UnityEngine.Application.version;
    public static bool isPlaying => UnityEngine.Application.isPlaying;
    public static int targetFrameRate { get => UnityEngine.Application.targetFrameRate; set => UnityEngine.Application.targetFrameRate = value; }
}
