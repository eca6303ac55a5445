/*
 * Builds the Account screen's tabs from the tab view in its layout and pairs each known tab with a
 * sub-page controller. InflateUI walks the tabs once. The speakers, voice and video tabs are taken
 * out of the view when the matching device service on Tune.AudioVideo is null. The user and
 * instruments tabs are wired up whenever they are present. Each controller is registered through
 * AddSubPage, kept in _tabControllers and exposed through a property so other code can reach the
 * sub-pages.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Logs;
using IZ.Core.Navigation;
using Lib.Behaviours;
using Lib.Behaviours.TuneDialog;
using Pages.Account.HardwareSettings.Instruments;
using Pages.Account.UserSettings;
using Pages.Account.HardwareSettings.Speakers;
using Pages.Play.Dialogs.Alert;
using Pages.Play.Dialogs.InstrumentSettings.VisualStudio1;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using Pages.Account.HardwareSettings.Voice;
using Pages.Account.HardwareSettings.Video;
using UnityEngine.UIElements;
using Debug = System.Diagnostics.Debug;

namespace Pages.Account
{
    
    /// <summary>
    /// Controller of the Account Screen
    /// </summary>
    public class AccountScreen : TuneTabScreen<AccountSubPage>
    {
        public override TuneSitePage<AccountSubPage> SitePage => Tune.Sitemap.GetPage<AccountPage>();
        public override bool RequiresInstruments => true;
        /// <summary>
        /// These start as null! and stay null when the matching tab is missing from the layout or
        /// was removed for lack of a device, so readers must not assume every one is set after
        /// InflateUI.
        /// </summary>
        public MyAccountController Me { get; private set; } = null!;
        public InstrumentSettingsController Instruments { get; private set; } = null!;
        public SpeakerSettingsController Speakers { get; private set; } = null!;
        public VoiceSettingsController Voice { get; private set; } = null!;
        public VideoSettingsController Video { get; private set; } = null!;
        
        protected override void InflateUI()
        {
            var tabs = LoadTabView(Q<TabView>("tabs"));
            foreach (var tab in tabs)
            {
                // The tab's own index is handed to its controller as TabIndex, so each controller
                // can be matched back to the tab it belongs to.
                var tabIdx = tab.tabIndex;
                if (tab.name == "speakersTab")
                {
                    // With no speaker service the tab is removed from the view and no controller
                    // is built, so Speakers stays null; the voice and video tabs below follow the
                    // same rule with their own services.
                    if (Tune.AudioVideo.Speakers == null)
                    {
                        _tabView.contentContainer.Remove(tab);
                        continue;
                    }
                    _tabControllers.Add(AddSubPage(Speakers = new (this, Q<VisualElement>("speakersContainer"), tabIdx)));
                    continue;
                }

                if (tab.name == "voiceTab")
                {
                    if (Tune.AudioVideo.Microphones == null)
                    {
                        _tabView.contentContainer.Remove(tab);
                        continue;
                    } 
                    _tabControllers.Add(AddSubPage(Voice = new (this, Q<VisualElement>("voiceContainer"), tabIdx)));
                    continue;
                }
                
                if (tab.name == "videoTab")
                {
                    if (Tune.AudioVideo.Video == null)
                    {
                        _tabView.contentContainer.Remove(tab);
                        continue;
                    } 
                    _tabControllers.Add(AddSubPage(Video = new (this, Q<VisualElement>("videoContainer"), tabIdx)));
                    continue;
                }

                if (tab.name == "userTab")
                {
                    _tabControllers.Add(AddSubPage(Me = new (this, Q<VisualElement>("userContainer"), tabIdx)));
                    continue;
                }
                
                if (tab.name == "instrumentsTab")
                {
                    _tabControllers.Add(AddSubPage(Instruments = new (this, Q<VisualElement>("instrumentsContainer"), 
                        Q<VisualElement>("instrumentConfig"), tabIdx)));
                    continue;
                }
                
                // A tab whose name matches none of the cases above stays in the view with no
                // controller and is only logged as a warning.
                ZContexts.Warning(Log, "[TABS] unknown account tab {tab}", tab.name);
            }
        }
    }
}
