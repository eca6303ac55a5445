// Stand-in for Serilog.Sinks.Unity3D, which is not served here: writes each event to Unity's console
// (UnityEngine.Debug) at the matching level.
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog.Sinks.Unity3D
{
    public class Unity3DSink : ILogEventSink
    {
        public void Emit(LogEvent e)
        {
            var text = e.RenderMessage() + (e.Exception != null ? "\n" + e.Exception : "");
            if (e.Level >= LogEventLevel.Error) UnityEngine.Debug.LogError(text);
            else if (e.Level == LogEventLevel.Warning) UnityEngine.Debug.LogWarning(text);
            else UnityEngine.Debug.Log(text);
        }
    }
}

namespace Serilog
{
    public static class Unity3DLoggerConfigurationExtensions
    {
        public static LoggerConfiguration Unity3D(this LoggerSinkConfiguration sinks) => sinks.Sink(new Sinks.Unity3D.Unity3DSink());
    }
}
