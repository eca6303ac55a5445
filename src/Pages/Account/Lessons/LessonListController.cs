/*
 * Binds lessons to a UI Toolkit ListView. The list controller builds one LessonItemController per
 * row element, and each item controller writes its lesson's title into the row's "name" label.
 */
using System;
using Cysharp.Threading.Tasks;
using Audio.Unity.Scores;
using Cysharp.Threading.Tasks.Linq;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Lib.Behaviours;
using LiteNetLib;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Scores;
using UnityEngine.UIElements;
using Debug = System.Diagnostics.Debug;

namespace Pages.Account.Lessons
{
    public class LessonItemController : ListItemController<Lesson>
    {
        private readonly Label _nameLabel;
        public LessonItemController(IZContext context, VisualElement visualElement) : base(context, visualElement)
        {
            _nameLabel = visualElement.Q<Label>("name");
        }

        public override void RenderData()
        {
            // Only the title is shown; no other lesson field is rendered in the row.
            _nameLabel.text = Item.Title;
        }
    }
    
    public class LessonListController : ListController<Lesson, LessonItemController>
    {
        public LessonListController(IZContext context, ListView list, Action<Lesson> callback) : base(context, list, callback)
        {
        }

        /// <summary>
        /// Called by the base ListController for each row container it needs; the new item
        /// controller shares this list's context.
        /// </summary>
        protected override LessonItemController CreateController(VisualElement container)
        {
            return new LessonItemController(Context, container);
        }
    }
}
