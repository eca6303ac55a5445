/*
 * Options for importing sheet music; by default only warnings, errors and exceptions are logged
 * and fingering is never added.
 */
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Xml.MusicXml {
    public class SheetMusicReadingOptions {
        public ushort? Bpm { get; set; }
        public string Title { get; set; }
        public LoggingFlags Logging { get; set; } = LoggingFlags.Warning | LoggingFlags.Error| LoggingFlags.Exceptions;
        public FeatureFlag AddFingering { get; set; } = FeatureFlag.Never;
    }
}
