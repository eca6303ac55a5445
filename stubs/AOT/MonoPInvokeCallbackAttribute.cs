// Stand-in for Unity's AOT attributes (namespace AOT), which can't be had here: the marker for methods
// that native code calls back; there is no AOT compilation here, so it only marks them.
namespace AOT;

[AttributeUsage(AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}
