/*
 * Extension methods that turn a MusicXML file, string or parsed document into a ScoreImport. The
 * file and string entry points both funnel into ScoreFromMusicXml. Depending on the options, it
 * may first run the serialized XML through an external fingering tool and reparse the result, then
 * it hands the document to MusicXmlScoreConverter.
 */
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Xml.MusicXml {
    public static class MusicXmlSongs {
        public static async Task<ScoreImport> ScoreFromMusicXmlFile(this IZContext context, string filePath,
            SheetMusicReadingOptions opts = null, Score existingScore = null) {
            var musicXmlDoc = await MusicXmlDocument.FromFile(context, filePath);
            return await ScoreFromMusicXml(context, musicXmlDoc, opts, existingScore);
        }

        public static Task<ScoreImport> ScoreFromMusicXmlString(this IZContext context, string contents,
            SheetMusicReadingOptions opts = null, Score existingScore = null) =>
            ScoreFromMusicXml(context, new MusicXmlDocument(context, Xml.FromString(contents), null),
                opts,
                existingScore);

        public static async Task<ScoreImport> ScoreFromMusicXml(this IZContext context,
            MusicXmlDocument musicXmlDocument,
            SheetMusicReadingOptions opts = null,
            Score existingScore = null) {
            // Null options fall back to the defaults, under which fingering is never added.
            opts ??= new SheetMusicReadingOptions();
            
            var xml = musicXmlDocument.ToXmlString();
            // Always forces fingering. Default adds it only when the lowercased XML has no
            // "<fingering" tag. Any other setting skips it.
            if (opts.AddFingering == FeatureFlag.Always ||  (opts.AddFingering == FeatureFlag.Default && !xml.ToLowerInvariant().Contains("<fingering"))) {
                musicXmlDocument = await AddFingering(context, xml);
            }
            
            return new MusicXmlScoreConverter(context, musicXmlDocument, opts, existingScore).Import(opts.Logging);
        }


        private static async Task<MusicXmlDocument> AddFingering(IZContext context, string txt) {
            // Temporary file names come from the text's hash code, so identical text within one
            // process maps to the same paths.
            var fpIn = Path.Combine(context.App.Storage.TmpDir, $"{txt.GetHashCode()}.in.xml");
            var fpOut = Path.Combine(context.App.Storage.TmpDir, $"{txt.GetHashCode()}.out.xml");

            await File.WriteAllTextAsync(fpIn, txt);
            
            var process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.FileName = "pianoplayer";
            process.StartInfo.Arguments = $"\"{fpIn}\" -o \"{fpOut}\"";
            process.Start();
            var output= await process.StandardOutput.ReadToEndAsync();
            // Success is judged only by whether the output file exists. If it does not, the tool's
            // standard output is logged and an ArgumentException is thrown.
            if (!File.Exists(fpOut)) {
                ZContexts.Error(context.Log, "[FINGERING] {out}", output);
                throw new System.ArgumentException("failed to add fingering");
            }

            var doc = await MusicXmlDocument.FromFile(context, fpOut);
            // The temporary files are deleted only after the output has been read back
            // successfully.
            File.Delete(fpIn);
            File.Delete(fpOut);
            return doc;
        }
    }
}
