using IZ.Core.Observability.Logging;
using Serilog.Events;

namespace Veldetro.Xml
{
    public static class TuneXmlLogging
    {
        /// <summary>
        /// Score import logs each element it reads at Debug; an app keeps Information and up.
        /// </summary>
        public static ZLogBuilder WithTuneXmlLogging(this ZLogBuilder builder) => builder.MinimumLevel("Veldetro.Xml", LogEventLevel.Information);
    }
}
