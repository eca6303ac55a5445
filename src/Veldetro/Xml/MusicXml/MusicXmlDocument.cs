/*
 * Wraps a parsed XML document whose root is a score-partwise element and exposes its title and
 * number with fallbacks. The constructor turns that root into a typed ScorePartwise and keeps the
 * raw document. The static helpers either load a document from a file path or return the text of
 * the single XML file inside a zip archive, which the caller still has to parse.
 */
using System;
using System.IO.Compression;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Generated;

namespace Veldetro.Xml.MusicXml
{
    public class MusicXmlDocument : MXml
    {
        public string Title => Partwise.MovementTitle?.Value ?? Partwise.Work?.WorkTitle?.Value ?? "";
        public string Number => Partwise.MovementNumber?.Value ?? Partwise.Work?.WorkNumber?.Value ?? "";
        public ScorePartwise Partwise { get; private set; }
        public string FileName { get; private set; }
        public string DefaultTitle { get; private set; }

        public MusicXmlDocument(IZContext context, System.Xml.XmlDocument document, string fn = null)
        {
            Context = context;
            FileName = fn;
            // For example, "song.musicxml" gives "song"; stays null when no name is passed.
            DefaultTitle = fn != null ? System.IO.Path.GetFileNameWithoutExtension(fn) : null;
            // The path is relative to the document node, so it matches only a root element named
            // score-partwise.
            Partwise = CreateFromXmlNode<ScorePartwise>(context, document.SelectSingleNode("score-partwise"));
            _node = document;
        }
        
        public static Task<MusicXmlDocument> FromFile(IZContext context, string filePath)
        {
            var doc = Xml.FromFile(filePath);
            // Parsing is synchronous and the returned task is already completed; FileName keeps
            // only the name, not the directory.
            return Task.FromResult<MusicXmlDocument>(new MusicXmlDocument(context, doc, System.IO.Path.GetFileName(filePath)));
        }

        public static async Task<string> ContentsFromZip(IZContext context, string zipFn, bool deleteZip = true)
        {
            var tmpdir = context.App.Storage.TmpDir;
            // A new GUID-named folder keeps parallel extractions from overwriting each other.
            var unzipDir = System.IO.Path.Combine(tmpdir, Guid.NewGuid().ToString());
            System.IO.Directory.CreateDirectory(unzipDir);
            ZipFile.ExtractToDirectory(zipFn, unzipDir);
            // Only top-level files are searched; XML files in subfolders are not counted.
            var xmlFiles = System.IO.Directory.GetFiles(unzipDir, "*.xml");
            if (xmlFiles.Length != 1) throw new InternalZException(context, $"Directory {unzipDir} has {xmlFiles.Length} XML files");
            
            var contents = await System.IO.File.ReadAllTextAsync(xmlFiles[0]);
            // Cleanup runs only after a successful read, so a throw earlier leaves both the zip
            // and the extraction folder in place.
            if(deleteZip) System.IO.File.Delete(zipFn);
            System.IO.Directory.Delete(unzipDir, true);
            
            return contents;
        }
    }
}
