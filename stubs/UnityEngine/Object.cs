// Stand-in for Unity's base object (UnityEngine.Object), which can't be had here: a name, Unity's
// rule that a destroyed object compares equal to null, Instantiate and Destroy.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
    internal bool destroyed;

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => $"{name} ({GetType().Name})";

    /// <summary>Destroys a GameObject with its children, or one component; each gets OnDisable and OnDestroy.</summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject go) go.DestroySelf();
        else if (obj is Component c) c.gameObject.RemoveComponent(c);
        else if (obj is not null) obj.destroyed = true;
    }

    /// <summary>Clones the original's GameObject with its children (as Unity's serializer would: public and
    /// [SerializeField] fields, references into the cloned tree remapped, arrays too), places it under the parent and wakes it.</summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
    {
        var srcGo = original as GameObject ?? (original as Component)?.gameObject ?? throw new ArgumentException("Instantiate needs a GameObject or component", nameof(original));
        var map = new Dictionary<Object, Object>();
        var clone = PlayerLoop.Deferring(() => CloneTree(srcGo, map));
        foreach (var (src, dst) in map)
            if (src is Component) CopySerialized(src, dst, map);
        clone.name = srcGo.name + "(Clone)";
        clone.transform.localPosition = position;
        clone.transform.rotation = rotation;
        clone.transform.SetParent(parent);
        PlayerLoop.Wake(clone);
        return (T)map[original];
    }

    private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
    {
        var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
        go.SetActiveSilently(src.activeSelf);
        map[src] = go;
        map[src.transform] = go.transform;
        foreach (var c in src.Components)
            if (c is not Transform) map[c] = go.AddComponent(c.GetType());
        foreach (var child in src.transform.Children.ToList())
            CloneTree(child.gameObject, map).transform.SetParent(go.transform);
        return go;
    }

    private static void CopySerialized(Object src, Object dst, Dictionary<Object, Object> map)
    {
        for (var t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                var v = f.GetValue(src);
                if (v is Object o && map.TryGetValue(o, out var m)) v = m;
                else if (v is Object[] arr)
                {
                    var copy = (Object[])arr.Clone();
                    for (var i = 0; i < copy.Length; i++)
                        if (copy[i] != null && map.TryGetValue(copy[i], out var mi)) copy[i] = mi;
                    v = copy;
                }
                f.SetValue(dst, v);
            }
    }
}
