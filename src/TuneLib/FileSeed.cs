using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Files;

namespace TuneLib
{
    /// <summary>
    /// Puts seeded media files in the store.
    /// </summary>
    public static class FileSeed
    {
        /// <summary>
        /// The stored file for the content's media path, created or brought up to date.
        /// </summary>
        public static Task<DataFile> UpdateFile(IZContext context, DataFileContent content) =>
            context.UpsertModel(context.QueryForModelId<DataFile, string>(content.MediaPath), (file, state) =>
            {
                file.Id = content.MediaPath;
                file.PublicPath = content.MediaPath;
                file.Checksum = content.Checksum;
                return Task.CompletedTask;
            });
    }
}
