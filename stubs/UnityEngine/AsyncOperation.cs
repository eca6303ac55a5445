// Stand-in for Unity's engine-side async operation (UnityEngine.AsyncOperation), which can't be had here:
// it completes on the player loop, and a handler added after completion runs at once.
namespace UnityEngine;

public class AsyncOperation : YieldInstruction
{
    private Action<AsyncOperation> _completed;
    public bool isDone { get; private set; }

    public event Action<AsyncOperation> completed
    {
        add { if (isDone) value(this); else _completed += value; }
        remove => _completed -= value;
    }

    internal static AsyncOperation Done() => new() { isDone = true };

    /// <summary>Marks it done on the player loop (from any thread) and calls the handlers there.</summary>
    internal void Complete() => PlayerLoop.Post(() =>
    {
        isDone = true;
        _completed?.Invoke(this);
        _completed = null;
    });
}
