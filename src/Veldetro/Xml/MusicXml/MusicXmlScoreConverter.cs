/*
 * Builds the base class's Score from a parsed MusicXML document. It first gathers titles,
 * subtitles and artist credits from the reading options and the document, then walks the
 * document's parts in order. Each part is matched by position to a part already on the score, or
 * else a new part is created with the instrument named in the part-list entry. Each part after the
 * first receives the previous part's key signature at position 0 and its tempos, and the previous
 * part is also passed to the part converter.
 */
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Xml.MusicXml.Generated;
using ScorePart = Veldetro.Core.Songs.Scores.ScorePart;
using CreditType = Veldetro.Core.Songs.SongCredits.CreditType;

namespace Veldetro.Xml.MusicXml {
    public class MusicXmlScoreConverter : XmlScoreConverter {
        private MusicXmlDocument Document { get; }

        public MusicXmlScoreConverter(IZContext context, MusicXmlDocument musicXmlDocument,
            SheetMusicReadingOptions opts = null, Score existingScore = null) : base(context, opts, existingScore) {
            Document = musicXmlDocument;
        }

        protected override void ImportScore() {
            // Title candidates are added in order: the options title, then the document title,
            // then credit titles. Credits.AssignToScore decides which one is used and also
            // receives Document.DefaultTitle.
            var credits = new Credits {Context = Context, Id = Score.Id};
            credits.AddTitle(ReadingOptions?.Title);
            credits.AddTitle(Document.Title);
                
            // A credit with missing or blank words is skipped. One credit can list several types,
            // and its text is then recorded once under each type.
            foreach (var credit in Document.Partwise.Credit) {
                var txt = credit.CreditWords?.Value;
                if (string.IsNullOrWhiteSpace(txt)) continue;

                foreach (var type in credit.CreditType) {
                    // Matching ignores case, so "Composer" and "composer" map the same way.
                    // Unrecognised types are only logged as warnings.
                    var typeLower = type.Value.ToLowerInvariant();
                    switch (typeLower)
                    {
                        case "title":
                            credits.AddTitle(txt);
                            break;
                        case "subtitle":
                            credits.AddSubtitle(txt);
                            break;
                        case "composer":
                            credits.AddArtist(CreditType.Composer, txt);
                            break;
                        case "arranger":
                            credits.AddArtist(CreditType.Arranger, txt);
                            break;
                        case "lyricist":
                            credits.AddArtist(CreditType.Lyricist, txt);
                            break;
                        default:
                            ZContexts.Warning(Log, "[CREDIT] unknown type '{type}': {val}", typeLower, txt);
                            break;
                    }
                }
            }
            
            credits.AssignToScore(Score, Document.DefaultTitle);

            // Part-list entries are indexed by id so each part can find its declaration.
            // ToDictionary throws on duplicate ids, and the lookup below throws for a part whose
            // id is not in the list.
            var scoreParts = Document.Partwise.PartList.Children
                .Where(c => c is Generated.ScorePart)
                .Cast<Generated.ScorePart>()
                .ToDictionary(p => p.Id, p => p);

            ScorePart prevConvertedPart = null;
            var partIdx = 0;
            foreach (var part in Document.Partwise.Part) {
                // Only the first score-instrument child is used. If there is none, the name is
                // null and the type falls back to Unknown.
                var scoreInstrument = scoreParts[part.Id].Children.FirstOrDefault( d => d is ScoreInstrument) as ScoreInstrument;
                var instrumentType = InstrumentTypes.FromString(scoreInstrument?.InstrumentName.Value, InstrumentType.Unknown);

                // Example: with 2 existing parts and 3 document parts, indices 0 and 1 reuse the
                // existing parts and index 2 creates a new one.
                var reusedPart = Score.Parts.Count > partIdx;
                var convertedPart = reusedPart ? Score.Parts[partIdx] : Score.CreatePart(instrumentType);
                // The first part has no predecessor. Every later part starts from the previous
                // part's key signature at 0 and its tempos.
                if (prevConvertedPart != null) {
                    convertedPart.SetKeySignature(0, prevConvertedPart.GetKeySignature(0));
                    foreach (var tempo in prevConvertedPart.Tempos) {
                        convertedPart.SetTempo(tempo);
                    }
                }

                if (convertedPart.Instrument == InstrumentType.Unknown) {
                    Imported.AddDetails("Part", $"Unknown instrument: {scoreInstrument?.InstrumentName.Value}");
                }

                var converted = new MusicXmlPartConverter(Context, convertedPart, part, this, prevConvertedPart)
                    .Convert();
                // Reused parts are already in Score.Parts, so only newly created parts are
                // appended.
                if (!reusedPart) Score.Parts.Add(converted);
                prevConvertedPart = convertedPart;

                partIdx++;
            }
        }
    }
}
