using IZ.Core.Observability.Logging;
using Microsoft.Extensions.DependencyInjection;
using Serilog.Events;
using Veldetro.Midi.Synth;
using Veldetro.Midi.Synth.Sfizz;

namespace Veldetro.Midi
{
    public static class TuneMidi
    {
        /// <summary>
        /// The synthesizers an app plays through: the sample engine and the synths loaded on it.
        /// </summary>
        public static IServiceCollection AddTuneMidi(this IServiceCollection services) => services
            .AddSingleton<SfizzSynthEngine>()
            .AddSingleton<SynthManager>();

        /// <summary>
        /// MIDI logs each message at Debug or below; an app keeps Information and up.
        /// </summary>
        public static ZLogBuilder WithTuneMidiLogging(this ZLogBuilder builder) => builder.MinimumLevel("Veldetro.Midi", LogEventLevel.Information);
    }
}
