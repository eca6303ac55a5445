// Stand-in for Zenject's container (Zenject.DiContainer/InjectAttribute), which is not served here:
// instances bound to a contract type, resolved here or in the parent container, and [Inject] fields,
// properties and methods filled from it. Objects queued for injection (a scene's behaviours) are
// injected before they are first handed out, as Zenject does, so [Inject] methods run in dependency order.
using System.Reflection;

namespace Zenject;

[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
public sealed class InjectAttribute : Attribute { }

public class ZenjectException : Exception
{
    public ZenjectException(string message) : base(message) { }
}

public class DiContainer
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    private readonly DiContainer _parent;
    private readonly Dictionary<Type, List<object>> _bindings = new();
    private readonly HashSet<object> _queued = new(ReferenceEqualityComparer.Instance);

    public DiContainer(DiContainer parent = null) { _parent = parent; }

    public BindBinder<T> Bind<T>() => new(this);

    internal void BindInstance(Type contract, object instance)
    {
        if (!_bindings.TryGetValue(contract, out var list)) _bindings[contract] = list = new();
        list.Add(instance);
    }

    public T Resolve<T>() => (T)Resolve(typeof(T));

    public object Resolve(Type contract)
    {
        for (var c = this; c != null; c = c._parent)
            if (c._bindings.TryGetValue(contract, out var list))
            {
                if (list.Count > 1) throw new ZenjectException($"Found multiple matches when only one was expected for type '{contract.Name}'");
                InjectQueued(list[0]);
                return list[0];
            }
        throw new ZenjectException($"Unable to resolve '{contract.Name}'");
    }

    internal void QueueForInject(object instance) => _queued.Add(instance);

    internal void InjectQueued(object instance)
    {
        for (var c = this; c != null; c = c._parent)
            if (c._queued.Remove(instance)) { Inject(instance); return; }
    }

    /// <summary>Fills [Inject] fields and properties, then calls [Inject] methods, base classes first.</summary>
    public void Inject(object injectable)
    {
        var types = new List<Type>();
        for (var t = injectable.GetType(); t != null && t != typeof(object); t = t.BaseType) types.Insert(0, t);
        foreach (var t in types)
        {
            foreach (var f in t.GetFields(Members).Where(f => f.IsDefined(typeof(InjectAttribute))))
                f.SetValue(injectable, Resolve(f.FieldType));
            foreach (var p in t.GetProperties(Members).Where(p => p.IsDefined(typeof(InjectAttribute))))
                p.SetValue(injectable, Resolve(p.PropertyType));
        }
        foreach (var t in types)
            foreach (var m in t.GetMethods(Members).Where(m => m.IsDefined(typeof(InjectAttribute))))
            {
                try { m.Invoke(injectable, m.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray()); }
                catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            }
    }
}

public class BindBinder<T>
{
    private readonly DiContainer _container;
    internal BindBinder(DiContainer container) { _container = container; }

    public ScopeBinder FromInstance(T instance)
    {
        _container.BindInstance(typeof(T), instance);
        return new ScopeBinder();
    }
}

/// <summary>An instance binding is one object already, so AsSingle has nothing more to do.</summary>
public class ScopeBinder
{
    public void AsSingle() { }
}
