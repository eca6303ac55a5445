/*
 * List item and list controllers for song stubs. Each row shows only the stub's title. The list
 * creates one item controller per row container and starts empty.
 */
using System;
using Lib.Behaviours;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Seeds.Stubs;
using UnityEngine.UIElements;


namespace Pages.Play.MusicLib.Stubs;

public class SongStubItemController : ListItemController<SongStub>
{
    private readonly Label _nameLabel;

    public SongStubItemController(IZContext context, VisualElement visualElement) : base(context, visualElement)
    {
        _nameLabel = visualElement.Q<Label>("name");
    }

    public override void RenderData()
    {
        // Without item data the row keeps whatever text the label already had.
        if (ItemData == null) return;

        _nameLabel.text = Item.Title;
    }
}

public class SongStubListController : ListController<SongStub, SongStubItemController>
{
    public SongStubListController(IZContext context, ListView list, Action<SongStub> callback) : base(context, list, callback, Array.Empty<SongStub>())
    {
    }

    protected override SongStubItemController CreateController(VisualElement container)
    {
        return new SongStubItemController(Context, container);
    }
}
