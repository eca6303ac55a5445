/*
 * Drives the user tab of the Account screen. Its buttons lead to logout, the auth pages and
 * contact. RenderData picks between a real-user and a virtual-user panel by role, sets the
 * greeting, and writes today's play time from Tune.Me.UserData, using FormatMinutes to turn
 * minutes into short text.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using UnityEngine.UIElements;
using Debug = System.Diagnostics.Debug;

namespace Pages.Account.UserSettings
{
    /// <summary>
    /// Controller for the user's Account Settings Tab
    /// </summary>
    public class MyAccountController : AccountScreenSubPageController<MyAccountPage>
    {
        private readonly Label _welcomeLbl;
        private readonly Label _todayLabel;
        private IStoredUserSession? _sessionStore = null;
        private readonly VisualElement _realUser;
        private readonly VisualElement _virtualUser;

        /// <summary>
        /// Resolved from the context on first access and then cached in _sessionStore, so
        /// GetRequiredService runs at most once per controller and not in the constructor.
        /// </summary>
        private IStoredUserSession SessionStore => _sessionStore ??= Context.GetRequiredService<IStoredUserSession>();
        public MyAccountController(AccountScreen screen, VisualElement root, int tabIdx = -1) : base(screen, root, tabIdx)
        {
            _welcomeLbl = Q<Label>("welcomeLbl");
            _todayLabel = Q<Label>("todayLbl");
            _realUser = Q<VisualElement>("realUser");
            _virtualUser = Q<VisualElement>("virtualUser");

           
            // Logout is async and is started without waiting, so the click handler returns at
            // once.
            AddButtonCallback(Q<Button>("logoutBtn"), () => Tune.Logout().Forget());
            AddButtonCallback(Q<Button>("signupBtn"), Signup);
            AddButtonCallback(Q<Button>("loginBtn"), Login);
            AddButtonCallback(Q<Button>("subscribeBtn"), Subscribe);
            AddButtonCallback(Q<Button>("contactBtn"), Contact);
        }

        private void Contact()
        {
            Tune.AppFlow.Contact();
        }

        private void Subscribe()
        {
            Tune.Navigator.OpenPage<AuthPage, SubscribeAuthPage>();
        }

        private void Signup()
        {
            Navigator.OpenPage<AuthPage, SignupAuthPage>();
        }

        private void Login()
        {
            Navigator.OpenPage<AuthPage, LoginAuthPage>();
        }

        /// <summary>
        /// Examples: 0 or less gives "No time", 0.4 gives "Mere seconds", and 12.2 rounds up to "13
        /// &lt;sub&gt;min&lt;/sub&gt;". At 60 or more the value is shown in hours with at least one
        /// and at most two decimals, so 90 shows as 1.5 and 125 shows as 2.08.
        /// </summary>
        private string FormatMinutes(double min)
        {
            if (min <= 0) return "No time";
            if (min < 1) return "Mere seconds";
            if (min < 60)
            {
                var minInt = (int)System.Math.Ceiling(min);
                
                return $"{minInt} <sub>min</sub>";
            }

            double hour = min / 60;
            return $"{hour:0.0#}: <sub>hr</sub>";
        }
        
        public override void RenderData()
        {
            base.RenderData();
            
            var user = Tune.Me.UserData;

            // A null user counts as Visitor, and any role ordered at or below Ika is treated as
            // virtual: that user sees the virtual panel and a generic greeting instead of their
            // username.
            var isVirtual = ((user?.Role ?? ZUserRole.Visitor) <= ZUserRole.Ika);
            
            _realUser.SetDisplayHidden(isVirtual);
            _virtualUser.SetDisplayHidden(!isVirtual);
            _welcomeLbl.text = isVirtual ? "Welcome, stranger..." : $"Welcome, {this.Tune.Me.UserData?.Username}";
            if (user?.Stats != null)
            {
                // The checks run in order: no minutes at all, then both playing and jamming, then
                // only one of them, and the first match sets the label. Example: 30 minutes played
                // and 0 jammed gives "30 <sub>min</sub> playing today".
                if (user.Stats.TotalMinutesToday <= 0)
                {
                    _todayLabel.text = "Nothing played today";
                    return;
                }

                if (user.Stats.MinutesPlayedToday > 0 && user.Stats.MinutesJammedToday > 0)
                {
                    _todayLabel.text = $"{FormatMinutes(user.Stats.MinutesPlayedToday)} playing & {FormatMinutes(user.Stats.MinutesJammedToday)} jamming today";
                    return;
                }

                if (user.Stats.MinutesPlayedToday > 0)
                {
                    _todayLabel.text = $"{FormatMinutes(user.Stats.MinutesPlayedToday)} playing today";
                    return;
                }

                if (user.Stats.MinutesJammedToday > 0)
                {
                    _todayLabel.text = $"{FormatMinutes(user.Stats.MinutesJammedToday)} jamming today";
            }
            }
            else
            {
                // With no stats the label is set to empty text.
                _todayLabel.text = "";
            }

            
        }
    }
}
