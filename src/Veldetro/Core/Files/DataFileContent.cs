using System;
using System.IO;
using System.Security.Cryptography;
using IZ.Core.Contexts;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.Files
{
    /// <summary>
    /// The bytes of a media file kept beside the web pages' markdown, with the path it is served
    /// under ("web_pages/lessons/a/_cover.png").
    /// </summary>
    public class DataFileContent
    {
        public string MediaPath { get; set; }
        public string Caption { get; set; }
        public byte[] Contents { get; set; }
        public string Checksum => Contents == null ? null : Convert.ToHexString(SHA256.HashData(Contents));

        /// <summary>
        /// The file under the web pages' asset folder, or null when there is none.
        /// </summary>
        public static DataFileContent ReadFromMarkdownDir(IZContext context, string dir, string fileName)
        {
            var fp = Path.Combine(WebPageSeed.GetWebPageAssetDirForContext(context), dir, fileName);
            if (!File.Exists(fp)) return null;
            return new DataFileContent { MediaPath = $"web_pages/{dir}/{fileName}", Contents = File.ReadAllBytes(fp) };
        }

        public void WriteToMarkdownDir(string dir, string fileName)
        {
            File.WriteAllBytes(Path.Combine(dir, fileName), Contents);
        }
    }
}
