// Stand-in for UI Toolkit's events (UnityEngine.UIElements), which can't be had here: callbacks per
// event type and phase, and a synchronous dispatch: trickle-down from the root, then the target,
// then bubble-up for the events that bubble, until a callback stops propagation. A callback that
// throws is logged (Debug.LogException) and dispatch goes on.
namespace UnityEngine.UIElements;

public enum TrickleDown { NoTrickleDown, TrickleDown }

public delegate void EventCallback<in TEvent>(TEvent evt);

public abstract class EventBase
{
    public virtual bool bubbles => true;
    public VisualElement target { get; set; }
    public VisualElement currentTarget { get; internal set; }
    public bool isPropagationStopped { get; private set; }
    public void StopPropagation() => isPropagationStopped = true;
}

public abstract class EventBase<T> : EventBase where T : EventBase<T>, new()
{
    public static T GetPooled() => new();
}

public class ClickEvent : EventBase<ClickEvent> { }
public class PointerEnterEvent : EventBase<PointerEnterEvent> { public override bool bubbles => false; }
public class PointerLeaveEvent : EventBase<PointerLeaveEvent> { public override bool bubbles => false; }

public class KeyDownEvent : EventBase<KeyDownEvent>
{
    public KeyCode keyCode { get; private set; }
    public char character { get; private set; }
    public static KeyDownEvent GetPooled(char c, KeyCode key) => new() { character = c, keyCode = key };
}

public class ChangeEvent<T> : EventBase<ChangeEvent<T>>
{
    public T previousValue { get; private set; }
    public T newValue { get; private set; }
    public static ChangeEvent<T> GetPooled(T previous, T next) => new() { previousValue = previous, newValue = next };
}

public partial class VisualElement
{
    private readonly List<(Type Type, Delegate Callback, TrickleDown Phase, Action<EventBase> Run)> _callbacks = new();

    public void RegisterCallback<TEvent>(EventCallback<TEvent> callback, TrickleDown useTrickleDown = TrickleDown.NoTrickleDown)
        where TEvent : EventBase<TEvent>, new()
    {
        // Registering the same callback for the same phase twice keeps one, as Unity does.
        if (!_callbacks.Any(c => c.Callback.Equals(callback) && c.Phase == useTrickleDown))
            _callbacks.Add((typeof(TEvent), callback, useTrickleDown, e => callback((TEvent)e)));
    }

    public void UnregisterCallback<TEvent>(EventCallback<TEvent> callback, TrickleDown useTrickleDown = TrickleDown.NoTrickleDown)
        where TEvent : EventBase<TEvent>, new() =>
        _callbacks.RemoveAll(c => c.Callback.Equals(callback) && c.Phase == useTrickleDown);

    public void SendEvent(EventBase e)
    {
        e.target ??= this;
        var path = new List<VisualElement>();
        for (var p = e.target.parent; p != null; p = p.parent) path.Insert(0, p);
        foreach (var p in path)
            if (!p.Invoke(e, TrickleDown.TrickleDown)) return;
        if (!e.target.Invoke(e, null) || !e.bubbles) return;
        for (var i = path.Count - 1; i >= 0; i--)
            if (!path[i].Invoke(e, TrickleDown.NoTrickleDown)) return;
    }

    // Runs this element's callbacks for the phase (null: both, at the target); false once stopped.
    private bool Invoke(EventBase e, TrickleDown? phase)
    {
        e.currentTarget = this;
        foreach (var (type, _, ph, run) in _callbacks.ToList())
        {
            if (type != e.GetType() || (phase != null && ph != phase)) continue;
            Guard(() => run(e));
        }
        return !e.isPropagationStopped;
    }

    // A failing callback is logged and the rest still run, as in Unity.
    internal static void Guard(Action a)
    {
        try { a(); }
        catch (Exception ex) { Debug.LogException(ex); }
    }
}
