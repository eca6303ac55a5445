// Stand-in for UI Toolkit's UIDocument (UnityEngine.UIElements), which can't be had here: the
// component that shows a UXML asset. Its root is cloned from the asset on first use; disabling the
// object takes the root off the screen and drops it, so the next use after enabling clones the
// asset afresh, as Unity recreates the tree. Enabled documents are drawn by UIHost in the order
// they were enabled.
namespace UnityEngine.UIElements;

public class UIDocument : MonoBehaviour
{
    private VisualTreeAsset _asset;
    private TemplateContainer _root;

    public VisualTreeAsset visualTreeAsset
    {
        get => _asset;
        set { _asset = value; _root?.RemoveFromHierarchy(); _root = null; }
    }

    public VisualElement rootVisualElement => _root ??= Build();

    private TemplateContainer Build()
    {
        var root = new TemplateContainer { name = gameObject.name + "-container" };
        _asset?.CloneTree(root);
        return root;
    }

    private void OnEnable() => UIHost.Add(this);

    private void OnDisable()
    {
        UIHost.Remove(this);
        _root?.RemoveFromHierarchy();
        _root = null;
    }
}
