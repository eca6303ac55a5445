/*
 * Base class for score importers. Subclasses fill Imported in ImportScore, and Import runs that
 * and then FinishImport at most once. Bpm comes from the reading options, or TuneEnv.BpmDefault
 * when none are given.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;
using Veldetro.Xml.MusicXml;

namespace Veldetro.Xml
{
	public abstract class XmlScoreConverter : TransientObject
	{
		private bool _done;

		public ScoreImport Imported { get; }

		public Score Score => Imported.Score;
		
		public double Bpm { get; set; }
		
		public SheetMusicReadingOptions ReadingOptions { get; }
		
		protected XmlScoreConverter(IZContext context, SheetMusicReadingOptions? opts = null, Score? score = null)
			: base(context)
		{
			
			Bpm = opts?.Bpm ?? Veldetro.Core.TuneEnv.BpmDefault;
			ReadingOptions = opts;
			Imported = new ScoreImport(context, score);
		}

		protected abstract void ImportScore();

		public ScoreImport Import(LoggingFlags flags)
		{
			// Later calls return the same ScoreImport without importing again. _done is set only
			// after FinishImport returns, so a call that throws can be retried.
			if (_done) return Imported;
			ImportScore();
			Imported.FinishImport(flags);
			_done = true;
			return Imported;
		}
	}
}
