using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Video
{
    /// <summary>
    /// Video tab, made only when the app has a video manager.
    /// </summary>
    public class VideoSettingsController : AccountScreenSubPageController<VideoAccountPage>
    {
        public VideoSettingsController(AccountScreen screen, VisualElement root, int tabIdx = -1) : base(screen, root, tabIdx)
        {
        }
    }
}
