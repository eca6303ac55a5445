// Stand-in for Unity's script base and coroutines (UnityEngine.MonoBehaviour/Coroutine/WaitForSeconds/
// WaitForEndOfFrame), which can't be had here: a coroutine runs to its first yield at once and is then
// stepped by the PlayerLoop stand-in; it stops when its object is deactivated or destroyed.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var co = new Coroutine(this, routine);
        if (co.Resume()) PlayerLoop.AddWait(() => !co.Resume());
        return co;
    }
}

public class YieldInstruction { }

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float Seconds;
    public WaitForSeconds(float seconds) { Seconds = seconds; }
}

public sealed class WaitForEndOfFrame : YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
    private readonly MonoBehaviour _owner;
    private readonly Stack<IEnumerator> _stack = new();
    private Func<bool> _waitingOn;
    internal bool Done { get; private set; }

    internal Coroutine(MonoBehaviour owner, IEnumerator routine) { _owner = owner; _stack.Push(routine); }

    /// <summary>Advances the routine as far as it can go this time; returns true while it still runs.</summary>
    internal bool Resume()
    {
        if (Done) return false;
        if (!_owner || !_owner.gameObject.activeInHierarchy) { Done = true; return false; }
        if (_waitingOn != null && !_waitingOn()) return true;
        _waitingOn = null;
        while (_stack.Count > 0)
        {
            var top = _stack.Peek();
            if (!top.MoveNext()) { _stack.Pop(); continue; }
            switch (top.Current)
            {
                case IEnumerator nested: _stack.Push(nested); continue;
                case WaitForSeconds w: var until = Time.time + w.Seconds; _waitingOn = () => Time.time >= until; return true;
                case WaitForEndOfFrame:
                    var reached = false;
                    PlayerLoop.AddEndOfFrameWait(() => reached = true);
                    _waitingOn = () => reached;
                    return true;
                case Coroutine c: _waitingOn = () => c.Done; return true;
                case AsyncOperation op: _waitingOn = () => op.isDone; return true;
                default: return true;
            }
        }
        Done = true;
        return false;
    }
}
