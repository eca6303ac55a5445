// Stand-in for the maker's IZ framework (IZ.Core.Utils), which can't be had: the reflection
// helpers the project calls.
using System.Collections;

namespace IZ.Core.Utils;

public static class TypeUtils
{
    /// <summary>A generic List&lt;T&gt; or another generic IList&lt;T&gt;.</summary>
    public static bool IsListType(this Type type) =>
        type.IsGenericType && type.GetInterfaces().Append(type).Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));

    /// <summary>A sequence whose items are T.</summary>
    public static bool IsEnumerableType<T>(this Type type) =>
        type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type) &&
        typeof(T).IsAssignableFrom(GetListType(type) ?? typeof(object));

    /// <summary>The item type of a list or array type.</summary>
    public static Type GetListType(Type type) =>
        type.IsArray ? type.GetElementType()
        : type.GetInterfaces().Append(type).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
}
