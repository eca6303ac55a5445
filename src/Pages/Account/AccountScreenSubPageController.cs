using Lib.Behaviours;
using Pages.Account;
using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account
{
    
    /// <summary>
    /// A controller for a tabbed sub page of the Account screen
    /// </summary>
    public class AccountScreenSubPageController<T> : TuneScreenSubPageController<T>, ITabController 
        where T:AccountSubPage
    {
        protected readonly AccountScreen _accountScreen;

        public int TabIndex { get; set; }
        /// <summary>
        /// A tab index of -1 is the default when the controller is not bound to a tab.
        /// </summary>
        protected AccountScreenSubPageController(AccountScreen screen, VisualElement root, int tabIndex = -1) : base(screen, root)
        {
            _accountScreen = screen;
            TabIndex = tabIndex;
        }

    }
}
