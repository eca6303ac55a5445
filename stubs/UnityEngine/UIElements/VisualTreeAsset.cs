// Stand-in for UI Toolkit's VisualTreeAsset (UnityEngine.UIElements), which can't be had here: a
// UXML file read with FromFile; Instantiate/CloneTree build a fresh element tree from it each time.
// Each tag builds the element type of its local name (ui:Button -> Button, unknown -> VisualElement);
// kept attributes: name, class, text, label, value, choices, index, tabindex, picking-mode, password,
// multiline, enabled, and display/visibility in an inline style. Style tags are skipped;
// Template (src relative to the file) and Instance build the named template in place; a ListView's
// item-template (relative to the file) is the asset each row is cloned from.
using System.Xml.Linq;

namespace UnityEngine.UIElements;

public class VisualTreeAsset : Object
{
    private readonly XElement _root;
    private readonly string _dir;

    private VisualTreeAsset(XElement root, string path)
    {
        _root = root;
        _dir = Path.GetDirectoryName(Path.GetFullPath(path));
        name = Path.GetFileNameWithoutExtension(path);
    }

    public static VisualTreeAsset FromFile(string path) => new(XDocument.Load(path).Root, path);

    public TemplateContainer Instantiate()
    {
        var t = new TemplateContainer();
        CloneTree(t);
        return t;
    }

    public void CloneTree(VisualElement target)
    {
        var templates = _root.Elements().Where(x => x.Name.LocalName == "Template")
            .ToDictionary(x => (string)x.Attribute("name"), x => (string)x.Attribute("src"));
        foreach (var x in _root.Elements()) Build(x, target, templates);
    }

    private void Build(XElement x, VisualElement into, Dictionary<string, string> templates)
    {
        var tag = x.Name.LocalName;
        if (tag is "Style" or "Template") return;
        VisualElement e;
        if (tag == "Instance")
            e = FromFile(Path.Combine(_dir, templates[(string)x.Attribute("template")])).Instantiate();
        else
        {
            var type = typeof(VisualElement).Assembly.GetType("UnityEngine.UIElements." + tag);
            e = type != null && typeof(VisualElement).IsAssignableFrom(type) && !type.IsAbstract
                ? (VisualElement)Activator.CreateInstance(type)
                : new VisualElement();
        }
        foreach (var a in x.Attributes()) Apply(e, a.Name.LocalName, a.Value);
        if (x.Attribute("index") is { } index && e is DropdownField d)
            d.SetValueWithoutNotify(d.choices.ElementAtOrDefault(int.Parse(index.Value)));
        if (x.Attribute("item-template") is { } item && e is ListView lv)
            lv.itemTemplate = FromFile(Path.Combine(_dir, item.Value));
        into.Add(e);
        foreach (var c in x.Elements()) Build(c, e, templates);
    }

    private static void Apply(VisualElement e, string key, string v)
    {
        switch (key)
        {
            case "name": e.name = v; break;
            case "class":
                foreach (var c in v.Split(' ', StringSplitOptions.RemoveEmptyEntries)) e.AddToClassList(c);
                break;
            case "tabindex": e.tabIndex = int.Parse(v); break;
            case "picking-mode": e.pickingMode = Enum.Parse<PickingMode>(v, true); break;
            case "enabled": e.SetEnabled(bool.Parse(v)); break;
            case "style":
                foreach (var decl in v.Split(';'))
                {
                    var kv = decl.Split(':');
                    if (kv.Length != 2) continue;
                    var (k, val) = (kv[0].Trim(), kv[1].Trim());
                    if (k == "display") e.style.display = val == "none" ? DisplayStyle.None : DisplayStyle.Flex;
                    if (k == "visibility") e.visible = val != "hidden";
                }
                break;
            case "text" when e is TextElement t: t.text = v; break;
            case "text" or "value" when e is BaseField<string> f: f.SetValueWithoutNotify(v); break;
            case "label" when e is BaseField<string> f: f.label = v; break;
            case "label" when e is Tab tab: tab.label = v; break;
            case "choices" when e is DropdownField d: d.choices = v.Split(',').Select(s => s.Trim()).ToList(); break;
            case "password" when e is TextField tf: tf.isPasswordField = bool.Parse(v); break;
            case "multiline" when e is TextField tf: tf.multiline = bool.Parse(v); break;
        }
    }
}
