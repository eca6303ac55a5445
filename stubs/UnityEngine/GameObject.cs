// Stand-in for Unity's scene objects (UnityEngine.GameObject/Component/Behaviour/Transform/RectTransform),
// which can't be had here: a hierarchy of game objects holding components, with the active/enabled
// rules that drive the lifecycle messages sent by the PlayerLoop stand-in.
using UnityEngine.SceneManagement;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal readonly List<Component> Components = new();
    private bool _activeSelf = true;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        scene = PlayerLoop.ActiveScene;
        transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
        transform.gameObject = this;
        Components.Add(transform);
        PlayerLoop.Objects.Add(this);
        foreach (var t in components)
            if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
    }

    public Transform transform { get; }
    /// <summary>
    /// Fixed when the object is built. Reparenting under an object of another scene leaves this
    /// unchanged, whereas Unity moves the object into its new parent's scene.
    /// </summary>
    public Scene scene { get; }
    public bool activeSelf => _activeSelf;
    public bool activeInHierarchy => _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (_activeSelf == value) return;
        var before = activeInHierarchy;
        _activeSelf = value;
        PlayerLoop.HierarchyChanged(this, before);
    }

    internal void SetActiveSilently(bool value) => _activeSelf = value;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
        var c = (Component)Activator.CreateInstance(type, true);
        c.gameObject = this;
        Components.Add(c);
        if (activeInHierarchy) PlayerLoop.Activate(c);
        return c;
    }

    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
    public Component GetComponent(Type type) => Components.FirstOrDefault(type.IsInstanceOfType);

    internal void RemoveComponent(Component c)
    {
        PlayerLoop.Deactivate(c);
        PlayerLoop.SendDestroy(c);
        Components.Remove(c);
        c.destroyed = true;
    }

    internal void DestroySelf()
    {
        if (destroyed) return;
        foreach (var child in transform.Children.ToList()) child.gameObject.DestroySelf();
        foreach (var c in Components) PlayerLoop.Deactivate(c);
        foreach (var c in Components.ToList()) { PlayerLoop.SendDestroy(c); c.destroyed = true; }
        transform.SetParent(null);
        destroyed = true;
        PlayerLoop.Objects.Remove(this);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject?.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public Component GetComponent(Type type) => gameObject.GetComponent(type);

    // Lifecycle state kept for the PlayerLoop stand-in.
    internal bool awoken, started, live;
}

public class Behaviour : Component
{
    private bool _enabled = true;
    /// <summary>True from OnEnable until OnDisable.</summary>
    public bool isActiveAndEnabled => live;
    public bool enabled
    {
        get => _enabled;
        set
        {
            if (_enabled == value) return;
            _enabled = value;
            if (value && gameObject.activeInHierarchy) PlayerLoop.Activate(this);
            else if (!value) PlayerLoop.Deactivate(this);
        }
    }
}

public class Transform : Component
{
    internal readonly List<Transform> Children = new();
    public Transform parent { get; private set; }
    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = new(1, 1, 1);
    public Quaternion rotation { get; set; }

    /// <summary>
    /// localPosition and localScale keep their values, as in Unity's SetParent(p, false). Unity's
    /// SetParent(p) instead changes them so that the object's world position and scale stay the
    /// same.
    /// </summary>
    public void SetParent(Transform p)
    {
        if (parent == p) return;
        var before = gameObject.activeInHierarchy;
        parent?.Children.Remove(this);
        parent = p;
        p?.Children.Add(this);
        PlayerLoop.HierarchyChanged(gameObject, before);
    }
}

/// <summary>Plain layout data: nothing is laid out or drawn.</summary>
public class RectTransform : Transform
{
    public Vector2 anchoredPosition { get; set; }
    public Vector2 pivot { get; set; } = new(0.5f, 0.5f);
    public Vector2 sizeDelta { get; set; }
}
