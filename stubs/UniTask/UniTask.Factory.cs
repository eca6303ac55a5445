// Stand-in for UniTask's factory methods (Cysharp.Threading.Tasks.UniTask.*), which are not served here:
// WaitUntil, Delay and Yield complete on the player loop (checked once a frame in its Update phase;
// Delay counts game time, Time.time), and continuations awaiting them run on the loop.
using UnityEngine;

namespace Cysharp.Threading.Tasks;

public readonly partial struct UniTask
{
    public static UniTask CompletedTask => default;
    public static UniTask<T> FromResult<T>(T value) => new(Task.FromResult(value));

    public static UniTask WaitUntil(Func<bool> predicate) => OnLoop(predicate);

    public static UniTask Delay(int millisecondsDelay)
    {
        var until = Time.time + millisecondsDelay / 1000f;
        return OnLoop(() => Time.time >= until);
    }

    /// <summary>Resumes on the next step of the player loop.</summary>
    public static UniTask Yield() => OnLoop(() => true);

    public static UniTask WhenAll(params UniTask[] tasks) => WhenAll((IEnumerable<UniTask>)tasks);
    public static UniTask WhenAll(IEnumerable<UniTask> tasks) => new(Task.WhenAll(tasks.Select(t => t.AsTask())));

    private static UniTask OnLoop(Func<bool> done)
    {
        var tcs = new TaskCompletionSource();
        PlayerLoop.AddWait(() =>
        {
            try
            {
                if (!done()) return false;
                tcs.SetResult();
            }
            catch (Exception e) { tcs.SetException(e); }
            return true;
        });
        return new UniTask(tcs.Task);
    }
}
