using IZ.Core.Utils;

using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Veldetro.Core.Songs.Scores;
using Veldetro.Xml.MusicXml;

using IZ.Core.Contexts;

namespace Veldetro.Xml.MeiXml;

/// <summary>
/// Reads MEI by converting it to MusicXML first and then importing that.
/// </summary>
public static class MeiXmlSongs
{
    public static async Task<ScoreImport> ScoreFromMeiXmlFile(this IZContext context, string filePath, SheetMusicReadingOptions opts = null)
    {
        var musicXml = await ConvertMeiToMxml(context, filePath);
        return await context.ScoreFromMusicXml(musicXml, opts);
    }

    private static string QuoteArgument(string value)
    {
        // Quotes one argument for the Windows command-line rules. Backslashes before a quote are
        // doubled and the quote is escaped, so a\"b becomes a\\\"b.
        var escaped = Regex.Replace(value, @"(\\*)""", "$1$1\\\"");
        // Doubles trailing backslashes so the closing quote added next is not escaped.
        escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
        return "\"" + escaped + "\"";
    }

    private static async Task<MusicXmlDocument> ConvertMeiToMxml(
        IZContext context,
        string fpIn)
    {
        var script = Path.Combine(
            context.App.Storage.Assets.AssetDirectory,
            "scripts",
            "convert-sheet-music.py");
        fpIn = fpIn.GetAbsolutePath();
        // The script is fed a file ending in .mei, so any other input is first copied to a temp
        // file with that extension.
        var isTmp = !fpIn.EndsWith(".mei");
        var fpTmp = isTmp
            ? Path.Combine(context.App.Storage.TmpDir, $"{fpIn.GetHashCode()}.mei")
            : null;
        var fpInClean = fpTmp ?? fpIn;
        // Both temp names come from string.GetHashCode, which is not stable across runs. The same
        // input path therefore reuses the same names within one run.
        var fpOut = Path.Combine(context.App.Storage.TmpDir, $"{fpIn.GetHashCode()}.xml");
        if (isTmp)
        {
            File.Copy(fpIn, fpTmp!);
        }
        var args = $"{QuoteArgument(script)} {QuoteArgument(fpInClean)} {QuoteArgument(fpOut)}";
        // PYTHON_BIN wins. Otherwise, when CI is set, a fixed directory is used. Failing both,
        // python is looked up on PATH.
        var binDir = System.Environment.GetEnvironmentVariable("PYTHON_BIN") ??
                     (System.Environment.GetEnvironmentVariable("CI") != null ? "/pythonz/bin" : null);
        var python = binDir != null ? $"{binDir}/python" : "python";
        var p = new System.Diagnostics.Process
        {
            StartInfo =
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    FileName = $"{python}",
                    Arguments = $"{args}",
                }
        };
        p.Start();
        // Both streams are drained before checking the result. Output and error are read together,
        // so neither pipe can fill while the other is being waited on.
        var outputTask = p.StandardOutput.ReadToEndAsync();
        var errTask = p.StandardError.ReadToEndAsync();
        var output = await outputTask;
        var pErr = await errTask;
        // Success is judged only by whether the output file exists. The process exit code is never
        // checked.
        MusicXmlDocument musicXml;
        try
        {
            if (!File.Exists(fpOut))
            {
                ZContexts.Error(context.Log, "[MEI] '{cmd}' error '{err}' (output: '{out}')", $"{python} {args}", pErr, output);
                throw new System.ArgumentException($"failed to convert {fpIn} to {fpOut}");
            }
            musicXml = await MusicXmlDocument.FromFile(context, fpOut);
        }
        finally
        {
            // Temp files are removed whether the conversion and parsing succeed or fail.
            if (isTmp)
            {
                File.Delete(fpTmp!);
            }
            File.Delete(fpOut);
        }
        return musicXml;
    }
}
