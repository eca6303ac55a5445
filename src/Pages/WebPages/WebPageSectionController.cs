/*
 * Fills one web page section's UI from its data: heading, body, preview image and action buttons,
 * each found under the root by name. The constructor looks up the elements and wires the preview
 * click once. RenderData refills them from the current item on every call, clearing the action
 * buttons before rebuilding them so repeated renders don't stack duplicates. Image and action URLs
 * join the app's URL and the stored relative path with "/".
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.WebPages;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.WebPages
{
    /// <summary>
    /// One section of a web page: heading, markdown body, a preview that launches its slug
    /// (e.g. "play-…") through the page's delegate, and a button for each action.
    /// </summary>
    public class WebPageSectionController : TuneUiItemController<WebPageSection>
    {
        private readonly WebPageContentController _content;
        private readonly Label _heading;
        private readonly Label _body;
        private readonly Image _preview;
        private readonly VisualElement _actions;

        public WebPageSectionController(WebPageContentController content, VisualElement root, WebPageSection item)
            : base(content.Context, root)
        {
            _content = content;
            _heading = Q<Label>("heading");
            _body = Q<Label>("body");
            _preview = Q<Image>("preview");
            _actions = Q<VisualElement>("actions");
            // The handler reads ItemData when the click happens, so it reports the section shown
            // at that moment, not necessarily the one passed to the constructor.
            _preview.RegisterCallback<ClickEvent>(_ => _content.WebPageController.Delegate.OnClickedPreview(ItemData.Id));
            ItemData = item;
        }

        public override void RenderData()
        {
            base.RenderData();
            // With no item, the elements keep whatever they last showed.
            if (ItemData == null) return;
            _heading.text = ItemData.Heading;
            // A null or empty heading hides the label instead of leaving blank space.
            _heading.SetDisplayVisible(!string.IsNullOrEmpty(ItemData.Heading));
            _body.text = ItemData.Body;
            _preview.SetDisplayVisible(ItemData.PreviewImageFile != null);
            if (ItemData.PreviewImageFile != null)
                SetCachedImage(_preview, Context.App.Url + "/" + ItemData.PreviewImageFile.PublicPath).Forget();
            _actions.RemoveAllChildren();
            // Buttons appear in ascending Order; OrderBy is stable, so actions with equal Order
            // keep their list order.
            foreach (var action in ItemData.Actions.OrderBy(a => a.Order))
            {
                var btn = new Button { text = action.Title };
                btn.clicked += () => Application.OpenURL(Context.App.Url + "/" + action.Url);
                _actions.Add(btn);
            }
        }
    }
}
