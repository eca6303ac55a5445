using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Speakers
{
    /// <summary>
    /// Speakers tab, made only when the app has a speaker manager.
    /// </summary>
    public class SpeakerSettingsController : AccountScreenSubPageController<SpeakersAccountPage>
    {
        public SpeakerSettingsController(AccountScreen screen, VisualElement root, int tabIdx = -1) : base(screen, root, tabIdx)
        {
        }
    }
}
