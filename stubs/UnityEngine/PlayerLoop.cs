// Stand-in for Unity's player loop (the engine side that loads a scene and runs frames), which can't be
// had here. The host builds the scene in code inside LoadScene and then calls RunFrame once a frame.
// Everything runs on the thread that calls them: lifecycle messages (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy, OnApplication*) are found by name and invoked by reflection, coroutines and
// UniTask waits are stepped each frame, and async continuations come back through a
// SynchronizationContext bound to the loop.
using System.Collections.Concurrent;
using System.Reflection;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class PlayerLoop
{
    private sealed class LoopContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => Posted.Enqueue(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
    }

    private static readonly ConcurrentQueue<Action> Posted = new();
    private static readonly ConcurrentQueue<Func<bool>> NewWaits = new();
    private static readonly List<Func<bool>> Waits = new();
    private static readonly List<Func<bool>> EndOfFrameWaits = new();
    private static readonly Dictionary<(Type, string), MethodInfo> Messages = new();
    private static int _defer, _sceneCount;

    internal static readonly List<GameObject> Objects = new();
    internal static Scene ActiveScene;

    /// <summary>The context that brings continuations back to the loop; RunFrame and LoadScene install it on their thread.</summary>
    public static SynchronizationContext Context { get; } = new LoopContext();

    /// <summary>Builds a scene as Unity loads one: objects made inside <paramref name="build"/> belong to the scene and
    /// get Awake/OnEnable only once it is all built, in [DefaultExecutionOrder] order (Zenject's SceneContext first).</summary>
    public static Scene LoadScene(string name, Action build)
    {
        Bind();
        ActiveScene = new Scene(name, ++_sceneCount);
        Deferring(() => { build(); return 0; });
        foreach (var c in Objects.Where(o => o.scene == ActiveScene && o.activeInHierarchy).SelectMany(o => o.Components).OrderBy(Order).ToList())
            Activate(c);
        return ActiveScene;
    }

    /// <summary>Runs one frame: time, input events, Start, Update, coroutines and UniTask waits, then the posted continuations.</summary>
    public static void RunFrame()
    {
        Bind();
        Time.Advance();
        DrainPosted();
        InputSystem.InputSystem.Dispatch();
        foreach (var b in LiveBehaviours().Where(b => !b.started))
        {
            b.started = true;
            if (Send(b, "Start") is System.Collections.IEnumerator routine) ((MonoBehaviour)b).StartCoroutine(routine);
        }
        foreach (var b in LiveBehaviours().Where(b => b.started)) if (b.live) Send(b, "Update");
        Step(Waits, true);
        DrainPosted();
        Step(EndOfFrameWaits, false);
        DrainPosted();
    }

    /// <summary>Sends OnApplicationFocus to every active behaviour, as the engine does when the window changes state.</summary>
    public static void SendFocus(bool hasFocus) => Broadcast("OnApplicationFocus", hasFocus);

    internal static void Quit()
    {
        Broadcast("OnApplicationQuit");
        foreach (var go in Objects.Where(o => o.transform.parent == null).ToList()) go.DestroySelf();
    }

    /// <summary>Runs an action on the loop (in this frame's or the next frame's drain).</summary>
    public static void Post(Action action) => Posted.Enqueue(action);

    /// <summary>Steps a wait once a frame (in Update, or at the end of the frame) until it returns true; safe from any thread.</summary>
    internal static void AddWait(Func<bool> step) => NewWaits.Enqueue(step);
    internal static void AddEndOfFrameWait(Func<bool> step) => EndOfFrameWaits.Add(step);

    private static void Bind()
    {
        if (SynchronizationContext.Current != Context) SynchronizationContext.SetSynchronizationContext(Context);
    }

    private static void DrainPosted()
    {
        for (var n = 0; n < 100000 && Posted.TryDequeue(out var a); n++) Guard(a);
    }

    private static void Step(List<Func<bool>> waits, bool takeNew)
    {
        if (takeNew) while (NewWaits.TryDequeue(out var w)) waits.Add(w);
        foreach (var w in waits.ToList())
        {
            var done = true;
            Guard(() => done = w());
            if (done) waits.Remove(w);
        }
    }

    private static List<Behaviour> LiveBehaviours() =>
        Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components).OfType<Behaviour>().Where(b => b.live).OrderBy(Order).ToList();

    private static readonly Dictionary<Type, int> Orders = new();
    private static int Order(Component c)
    {
        var t = c.GetType();
        if (!Orders.TryGetValue(t, out var o)) Orders[t] = o = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
        return o;
    }

    private static void Broadcast(string message, params object[] args)
    {
        foreach (var b in LiveBehaviours()) Send(b, message, args);
    }

    internal static T Deferring<T>(Func<T> build)
    {
        _defer++;
        try { return build(); }
        finally { _defer--; }
    }

    /// <summary>Wakes a freshly built tree, unless a scene load is still building.</summary>
    internal static void Wake(GameObject go)
    {
        if (_defer > 0 || !go.activeInHierarchy) return;
        foreach (var c in go.Components.ToList()) Activate(c);
        foreach (var child in go.transform.Children.ToList()) Wake(child.gameObject);
    }

    internal static void HierarchyChanged(GameObject go, bool wasActive)
    {
        if (go.activeInHierarchy == wasActive) return;
        if (!wasActive) { Wake(go); return; }
        foreach (var child in go.transform.Children.ToList())
            if (child.gameObject.activeSelf) HierarchyChanged(child.gameObject, true);
        foreach (var c in go.Components.ToList()) Deactivate(c);
    }

    internal static void Activate(Component c)
    {
        if (_defer > 0 || c.destroyed) return;
        if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
        if (c is Behaviour { enabled: true, live: false } b && c.gameObject.activeInHierarchy) { b.live = true; Send(c, "OnEnable"); }
    }

    internal static void Deactivate(Component c)
    {
        if (!c.live) return;
        c.live = false;
        Send(c, "OnDisable");
    }

    internal static void SendDestroy(Component c)
    {
        if (c.awoken) Send(c, "OnDestroy");
    }

    /// <summary>Calls the most derived method of that name (any visibility) taking the given arguments; errors are logged as Unity does.</summary>
    private static object Send(Component c, string message, params object[] args)
    {
        var key = (c.GetType(), message + args.Length);
        if (!Messages.TryGetValue(key, out var m))
        {
            for (var t = c.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
            Messages[key] = m;
        }
        if (m == null) return null;
        object result = null;
        Guard(() => result = m.Invoke(c, args));
        return result;
    }

    private static void Guard(Action a)
    {
        try { a(); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        catch (Exception e) { Debug.LogException(e); }
    }
}
