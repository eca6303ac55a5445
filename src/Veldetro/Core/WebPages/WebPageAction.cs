using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public enum WebPageActionType
    {
        DownloadSheetMusicPdf,
    }

    /// <summary>
    /// A button under a section: what it does, its title and the url it opens.
    /// </summary>
    public class WebPageAction : ModelId
    {
        public string SectionId { get; set; }
        public WebPageActionType ActionType { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Preview { get; set; }
        public int Order { get; set; }
    }
}
