// Stand-in for Unity's serializable events (UnityEngine.Events.UnityEvent/UnityAction), which can't be had
// here: a list of listeners called in the order they were added; removing one takes its first match.
namespace UnityEngine.Events;

public delegate void UnityAction();
public delegate void UnityAction<T0>(T0 arg0);
public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

public abstract class UnityEventBase
{
    private readonly List<Delegate> _listeners = new();
    protected void Add(Delegate d) => _listeners.Add(d);
    protected void Remove(Delegate d) => _listeners.Remove(d);
    /// <summary>Calls each listener in turn (on a snapshot, so listeners may add or remove listeners).</summary>
    protected void Call(Action<Delegate> call) { foreach (var d in _listeners.ToList()) call(d); }
}

public class UnityEvent : UnityEventBase
{
    public void AddListener(UnityAction call) => Add(call);
    public void RemoveListener(UnityAction call) => Remove(call);
    public void Invoke() => Call(d => ((UnityAction)d)());
}

public class UnityEvent<T0> : UnityEventBase
{
    public void AddListener(UnityAction<T0> call) => Add(call);
    public void RemoveListener(UnityAction<T0> call) => Remove(call);
    public void Invoke(T0 arg0) => Call(d => ((UnityAction<T0>)d)(arg0));
}

public class UnityEvent<T0, T1> : UnityEventBase
{
    public void AddListener(UnityAction<T0, T1> call) => Add(call);
    public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
    public void Invoke(T0 arg0, T1 arg1) => Call(d => ((UnityAction<T0, T1>)d)(arg0, arg1));
}

public class UnityEvent<T0, T1, T2> : UnityEventBase
{
    public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);
    public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);
    public void Invoke(T0 arg0, T1 arg1, T2 arg2) => Call(d => ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2));
}
