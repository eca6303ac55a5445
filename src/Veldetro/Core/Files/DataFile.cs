using IZ.Core.Data;

namespace Veldetro.Core.Files
{
    /// <summary>
    /// A stored media file; its id is its media path.
    /// </summary>
    public class DataFile : ModelId
    {
        public string PublicPath { get; set; }
        public string Checksum { get; set; }
    }
}
