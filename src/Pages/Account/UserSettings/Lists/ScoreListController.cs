/*
 * Binds scores to a ListView. The list controller creates one ScoreSelectionController per row,
 * which shows the score's title, and the callback passed in goes to the base ListController.
 */
using System;
using Cysharp.Threading.Tasks;
using Audio.Unity.Scores;
using Cysharp.Threading.Tasks.Linq;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Lib.Behaviours;
using LiteNetLib;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Scores;
using UnityEngine.UIElements;
using Debug = System.Diagnostics.Debug;

namespace Pages.Account.UserSettings.Lists
{
    public class ScoreListController : ListController<Score, ScoreSelectionController>
    {
        public ScoreListController(IZContext context, ListView list, Action<Score> callback) : base(context, list, callback)
        {
        }

        protected override ScoreSelectionController CreateController(VisualElement container)
        {
            // Each row gets its own item controller built on this list's context.
            return new ScoreSelectionController(Context, container);
        }
    }

    public class ScoreSelectionController : ListItemController<Score>
    {
        private readonly Label _nameLabel;
        public ScoreSelectionController(IZContext context, VisualElement visualElement) : base(context, visualElement)
        {
            _nameLabel = visualElement.Q<Label>("name");
        }

        public override void RenderData()
        {
            // When no data is bound, the method returns before touching Item, and the label keeps
            // whatever text it already had.
            if (ItemData == null)
            {
                return;
            }

            _nameLabel.text = Item.Title;
        }
    }
}
