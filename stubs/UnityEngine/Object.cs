// Stand-in for Unity's base object (UnityEngine.Object), which can't be had here: a name, and
// Unity's rule that a destroyed object compares equal to null.
namespace UnityEngine;

public class Object
{
    public string name { get; set; }
    internal bool destroyed;

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => $"{name} ({GetType().Name})";

    public static void Destroy(Object obj) => obj?.OnDestroyRequested();
    internal virtual void OnDestroyRequested() => destroyed = true;
}
