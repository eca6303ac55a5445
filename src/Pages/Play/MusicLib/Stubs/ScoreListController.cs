/*
 * List item and list controllers for scores. Each item shows the title, plus the subtitle in
 * parentheses when it is not blank. The list creates one item controller per row container and
 * starts with no items.
 */
using System;
using Lib.Behaviours;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;


namespace Pages.Play.MusicLib.Stubs;

public class ScoreItemController : ListItemController<Score>
{
    private readonly Label _nameLabel;

    public ScoreItemController(IZContext context, VisualElement visualElement) : base(context, visualElement)
    {
        _nameLabel = visualElement.Q<Label>("name");
    }

    public override void RenderData()
    {
        // With no item data the label is left as it was, not cleared.
        if (ItemData == null) return;

        _nameLabel.text = Item.Title;
        if (!string.IsNullOrWhiteSpace(Item.Subtitle))
        {
            // Title "Sonata" with subtitle "Op. 2" renders as "Sonata (Op. 2)"; a blank or
            // whitespace subtitle adds nothing.
            _nameLabel.text += " (" + Item.Subtitle + ")";
        }
    }
}

public class ScoreListController : ListController<Score, ScoreItemController>
{
    public ScoreListController(IZContext context, ListView list, Action<Score> callback) : base(context, list, callback, Array.Empty<Score>())
    {
    }

    protected override ScoreItemController CreateController(VisualElement container)
    {
        return new ScoreItemController(Context, container);
    }
}
