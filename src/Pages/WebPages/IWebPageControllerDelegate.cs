using IZ.Core.Contexts;

namespace Pages.WebPages
{
    /// <summary>
    /// The screen that shows a web page: told of redirects and of previews clicked in its sections.
    /// </summary>
    public interface IWebPageControllerDelegate
    {
        IZContext Context { get; }
        void OnWebPageRedirect(string path);
        void OnClickedPreview(string previewId);
    }
}
