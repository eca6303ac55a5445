// Stand-in for Unity's application and device facts (UnityEngine.Application/SystemInfo/Screen/
// QualitySettings/Time/Debug), which can't be had here: values are this machine's, paths follow
// Unity's Linux layout, and there is no display (nothing is drawn, see Screen).
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine.Rendering;

namespace UnityEngine;

public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
public enum DeviceType { Unknown, Handheld, Console, Desktop }
public enum OperatingSystemFamily { Other, MacOSX, Windows, Linux }
public enum UserAuthorization { WebCam = 1, Microphone = 2 }

public static class Application
{
    public delegate void LogCallback(string condition, string stackTrace, LogType type);
    public static event LogCallback logMessageReceivedThreaded;

    /// <summary>Player settings; the host may set them before the app starts.</summary>
    public static string companyName { get; set; } = "DefaultCompany";
    public static string productName { get; set; } = Assembly.GetEntryAssembly()?.GetName().Name ?? "Unity";
    public static string version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "1.0.0";
    public static bool isPlaying => true;
    public static int targetFrameRate { get; set; } = -1;

    public static string persistentDataPath => Dir(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d", companyName, productName));
    public static string temporaryCachePath => Dir(Path.Combine(Path.GetTempPath(), companyName, productName));
    private static string Dir(string path) => Directory.CreateDirectory(path).FullName;

    /// <summary>No browser is opened: the request is logged.</summary>
    public static void OpenURL(string url) => Debug.Log("[Application] OpenURL " + url);

    /// <summary>A desktop player holds every authorization.</summary>
    public static bool HasUserAuthorization(UserAuthorization mode) => true;
    public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => AsyncOperation.Done();

    /// <summary>Sends OnApplicationQuit to every active behaviour, then destroys all objects.</summary>
    public static void Quit() => PlayerLoop.Quit();

    internal static void Logged(string message, string stackTrace, LogType type) => logMessageReceivedThreaded?.Invoke(message, stackTrace, type);
}

public static class SystemInfo
{
    public static string deviceUniqueIdentifier => (Read("/etc/machine-id") ?? Read("/var/lib/dbus/machine-id") ?? Environment.MachineName).Trim();
    public static string deviceName => Environment.MachineName;
    public static string deviceModel => Read("/sys/class/dmi/id/product_name") is { } p ? $"{p.Trim()} ({Read("/sys/class/dmi/id/sys_vendor")?.Trim()})" : RuntimeInformation.OSArchitecture.ToString();
    public static DeviceType deviceType => DeviceType.Desktop;
    public static string operatingSystem => RuntimeInformation.OSDescription;
    public static OperatingSystemFamily operatingSystemFamily =>
        OperatingSystem.IsLinux() ? OperatingSystemFamily.Linux : OperatingSystem.IsWindows() ? OperatingSystemFamily.Windows : OperatingSystem.IsMacOS() ? OperatingSystemFamily.MacOSX : OperatingSystemFamily.Other;
    public static string processorType => Read("/proc/cpuinfo")?.Split('\n').FirstOrDefault(l => l.StartsWith("model name"))?.Split(':', 2)[1].Trim() ?? RuntimeInformation.ProcessArchitecture.ToString();
    public static int processorCount => Environment.ProcessorCount;
    public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    /// <summary>Nothing is drawn, so the graphics device is Unity's null device.</summary>
    public static string graphicsDeviceName => "Null Device";
    public static GraphicsDeviceType graphicsDeviceType => GraphicsDeviceType.Null;
    public static int graphicsMemorySize => 0;

    private static string Read(string path) { try { return File.ReadAllText(path); } catch { return null; } }
}

/// <summary>There is no display: the player runs as a 1280x720 window at 96 dpi with no cut-outs.</summary>
public static class Screen
{
    public static int width => 1280;
    public static int height => 720;
    public static float dpi => 96;
    public static Rect safeArea => new(0, 0, width, height);
}

public static class QualitySettings
{
    public static int vSyncCount { get; set; } = 1;
}

public static class Time
{
    private static readonly System.Diagnostics.Stopwatch Clock = System.Diagnostics.Stopwatch.StartNew();
    private static double _last;

    public static float deltaTime { get; private set; }
    public static float time { get; private set; }
    /// <summary>When above 0, every frame advances time by exactly this much instead of the real time passed.</summary>
    public static float captureDeltaTime { get; set; }

    internal static void Advance()
    {
        var now = Clock.Elapsed.TotalSeconds;
        deltaTime = captureDeltaTime > 0 ? captureDeltaTime : (float)Math.Min(now - _last, 1 / 3.0);
        _last = now;
        time += deltaTime;
    }
}

/// <summary>Log lines go to standard error and to Application.logMessageReceivedThreaded.</summary>
public static class Debug
{
    public static void Log(object message) => Write(LogType.Log, message?.ToString(), null);
    public static void LogWarning(object message) => Write(LogType.Warning, message?.ToString(), null);
    public static void LogError(object message) => Write(LogType.Error, message?.ToString(), null);
    public static void LogException(Exception exception) => Write(LogType.Exception, $"{exception.GetType().Name}: {exception.Message}", exception.StackTrace);

    private static void Write(LogType type, string message, string stackTrace)
    {
        Console.Error.WriteLine(type == LogType.Log ? message : $"{type}: {message}");
        if (stackTrace != null) Console.Error.WriteLine(stackTrace);
        Application.Logged(message, stackTrace ?? "", type);
    }
}
