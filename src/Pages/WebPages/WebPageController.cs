/*
 * Shows server-provided web pages inside a UI Toolkit panel, with a loading state, a missing-page
 * state and a back history. LoadWebPage fetches content through the cache and follows redirects by
 * calling itself. It records history, saves the restore link and stores the content in ItemData.
 * RenderData then fills the title and the pooled section controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Lib;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.WebPages;
using UnityEngine.UIElements;

namespace Pages.WebPages
{
    /// <summary>
    /// Keeps one section controller per WebPageSection in the scroll view, creating each from the
    /// theme's section template.
    /// </summary>
    public class WebPageContentController : TuneUiItemPoolController<WebPageSection, WebPageSectionController, ScrollView>
    {
        public WebPageController WebPageController { get; private set; }

        public WebPageContentController(WebPageController webPage, ScrollView root) : base(
            webPage.Context, root) =>
            WebPageController = webPage;

        protected override WebPageSectionController CreateControllerForItem(WebPageSection item) =>
            new WebPageSectionController(this, TuneUnityApp.Singleton.Theme.WebPageSectionTemplate.Instantiate(), item);
    }

    public class WebPageController : TuneUiItemController<WebPageContent>
    {
        private readonly WebPageContentController _content;

        private readonly VisualElement _loading;
        private readonly VisualElement _missing;

        private readonly Label _missingLbl;
        private readonly Button _missingBackBtn;
        private readonly Label _title;
        private readonly VisualElement _breadcrumbsContainer;

        /// <summary>
        /// Stack of page ids; GoBack pops from the end and UpdateNavButtons shows the back button
        /// only while it is non-empty.
        /// </summary>
        private List<string> _history = new();
        public readonly IWebPageControllerDelegate Delegate;

        public WebPageController(IWebPageControllerDelegate del, VisualElement root) : base(
            del.Context, root)
        {
            Delegate = del;
            _content = new WebPageContentController(this, root.Q<ScrollView>("scroll"));

            _loading = Q<VisualElement>("loading");
            _missing = Q<VisualElement>("missing");
            _missingLbl = Q<Label>("missingLbl");
            _missingBackBtn = Q<Button>("missingBackBtn");
            AddButtonCallback(_missingBackBtn, GoBack);

            _title = Q<Label>("title");
            _breadcrumbsContainer = Q<VisualElement>("breadcrumbs");
        }

        /// <summary>
        /// Reloads the popped id with addToHistory false, so going back does not push it again;
        /// with empty history an API error is reported instead.
        /// </summary>
        private void GoBack()
        {
            if (_history.Any())
            {
                var path = _history.Last();
                _history.RemoveAt(_history.Count - 1);
                UpdateNavButtons();
                LoadWebPage(path, true, false).Forget();
                return;
            }
            
            OnApiError("Can't go back (no history)");
        }

        /// <summary>
        /// Exactly one panel is visible: the spinner while loading, then content if ItemData is
        /// set, or the missing panel if it is null.
        /// </summary>
        private void SetLoading(bool loading)
        {
            _loading.SetDisplayVisible(loading);
            _content.Root.SetDisplayVisible(!loading && ItemData is not null);
            _missing.SetDisplayVisible(!loading && ItemData is null);
        }

        private void HandleHash(string hash) { }

        /// <summary>
        /// Text after the first '#' is treated as a hash, so "faq#billing" loads "faq". If that
        /// page is already shown, only the hash is handled and nothing reloads.
        /// </summary>
        public async UniTask LoadWebPage(string id, bool savePath = true, bool addToHistory = true)
        {
            var parts = id.Split('#');
            id = parts[0];
            var hash = parts.Length > 1 ? parts[1] : null;

            if (ItemData?.Id == id)
            {
                HandleHash(hash);
                return;
            }

            SetLoading(true);

            // Filled before the fetch so the missing panel shows the requested id if loading
            // fails.
            _missingLbl.text = id;

            try
            {
                var content = await Tune.Me.Cache.LoadWebPage(id);

                // The redirect target is loaded with the same flags and the original id is not
                // added to history. The finally block still runs after the inner load has already
                // cleared the loading state.
                if (content.RedirectToPath != null)
                {
                    ZContexts.Information(Log, "[WEB] {id} redirecting to {path}...", id, content.RedirectToPath);
                    Delegate.OnWebPageRedirect(content.RedirectToPath);
                    await LoadWebPage(content.RedirectToPath, savePath, addToHistory);
                    return;
                }

                if (addToHistory)
                {
                    _history.Add(id);
                    UpdateNavButtons();
                }

                if (savePath) Tune.Me.Prefs.SaveRestoreLink(id);

                ItemData = content;

                Tune.Navigator.SetCurrentPageContent(ItemData);

                HandleHash(hash);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[WEB] page not found {id}", id);
                ItemData = null;
            }
            finally
            {
                SetLoading(false);
            }
        }

        public override void RenderData()
        {
            base.RenderData();

            _title.text = ItemData?.Title;

            // Sections are only replaced when there is data; with null data the title is cleared
            // and the old sections stay in the hidden scroll view.
            if (ItemData != null) _content.SetItems(ItemData.Sections.ToArray());

            UpdateNavButtons();
        }

        private void UpdateNavButtons()
        {
            _missingBackBtn.SetDisplayVisible(_history.Any());
        }
    }
}
