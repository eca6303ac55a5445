// Stand-in for the maker's IZ framework (IZ.Core.Observability.Logging and IZ.Logging.SerilogLogging),
// which can't be had: builds the app's logger over Serilog from sinks and per-source minimum levels.
using Serilog;
using Serilog.Configuration;
using Serilog.Events;

namespace IZ.Core.Observability.Logging
{
    public class ZLogBuilder
    {
        // Objects logged with {@x} are taken apart only a few levels and items deep (a model holds
        // its context, which holds the app…).
        protected readonly LoggerConfiguration Config = new LoggerConfiguration().MinimumLevel.Debug().Enrich.FromLogContext()
            .Destructure.ToMaximumDepth(3).Destructure.ToMaximumCollectionCount(10);

        public ZLogBuilder WriteTo(Func<LoggerSinkConfiguration, LoggerConfiguration> sink)
        {
            sink(Config.WriteTo);
            return this;
        }

        /// <summary>Events from sources under this namespace below the level are dropped.</summary>
        public ZLogBuilder MinimumLevel(string source, LogEventLevel level)
        {
            Config.MinimumLevel.Override(source, level);
            return this;
        }

        public ILogger Build() => Config.CreateLogger();
    }
}

namespace IZ.Logging.SerilogLogging
{
    public class SerilogZLogBuilder : IZ.Core.Observability.Logging.ZLogBuilder
    {
        /// <summary>Debug and up, with the log context's properties; objects kept shallow.</summary>
        public static SerilogZLogBuilder GetDefault() => new();
    }
}
