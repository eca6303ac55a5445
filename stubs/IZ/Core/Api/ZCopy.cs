// Stand-in for the maker's IZ framework (IZ.Core.Api), which can't be had: what crosses the request layer is
// copied, as a network would, so neither side holds the other's objects. Every object reachable from the value is
// copied (shared references stay shared); contexts become the receiver's; services, loggers, delegates and types
// are not data and are kept as they are.
using System.Collections.Concurrent;
using System.Reflection;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Serilog;

namespace IZ.Core.Api;

public static class ZCopy
{
    private static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)!;
    private static readonly ConcurrentDictionary<Type, FieldInfo[]> Fields = new();

    /// <summary>A copy of the value for the receiving context.</summary>
    public static T Of<T>(T value, IZContext receiver) => (T)Copy(value, receiver, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));

    private static bool IsPlain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) ||
                                           t == typeof(DateTimeOffset) || t == typeof(TimeSpan) || t == typeof(Guid) || t.IsPointer;

    private static bool IsShared(object o) => o is Delegate or MemberInfo or ILogger or IServiceProvider or ZDataStore or Task or Stream or Thread;

    private static object Copy(object value, IZContext receiver, Dictionary<object, object> copies)
    {
        if (value == null || IsPlain(value.GetType()) || IsShared(value)) return value;
        if (value is IZContext) return receiver;
        if (copies.TryGetValue(value, out var done)) return done;
        var copy = value is Array a ? a.Clone() : Clone.Invoke(value, null);
        if (!value.GetType().IsValueType) copies[value] = copy;
        if (copy is Array arr)
        {
            if (!IsPlain(arr.GetType().GetElementType()!))
                for (var i = 0; i < arr.Length; i++) arr.SetValue(Copy(arr.GetValue(i), receiver, copies), i);
            return copy;
        }
        foreach (var f in Fields.GetOrAdd(value.GetType(), FieldsOf)) f.SetValue(copy, Copy(f.GetValue(copy), receiver, copies));
        return copy;
    }

    /// <summary>The instance fields, of the type and its bases, that may hold references.</summary>
    private static FieldInfo[] FieldsOf(Type type)
    {
        var fields = new List<FieldInfo>();
        for (var t = type; t != null; t = t.BaseType)
            fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !IsPlain(f.FieldType)));
        return fields.ToArray();
    }
}
