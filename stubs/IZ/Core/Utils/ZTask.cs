// Stand-in for the maker's IZ framework (IZ.Core.Utils), which can't be had: the framework's own
// awaitable (over a Task), usable as the return type of async methods; a UniTask converts to it.
using System.Runtime.CompilerServices;
using IZ.Core.Contexts;

namespace IZ.Core.Utils;

[AsyncMethodBuilder(typeof(ZTaskMethodBuilder))]
public readonly struct ZTask
{
    private readonly Task _task;
    public ZTask(Task task) { _task = task; }

    public static ZTask CompletedTask => default;
    public Task AsTask() => _task ?? Task.CompletedTask;
    public TaskAwaiter GetAwaiter() => AsTask().GetAwaiter();

    public static ZTask Delay(int milliseconds) => new(Task.Delay(milliseconds));

    /// <summary>Completes once the condition holds, checking it about once a frame.</summary>
    public static async ZTask WaitUntil(Func<bool> condition)
    {
        while (!condition()) await Task.Delay(16);
    }

    /// <summary>Lets it run on unawaited; a failure is logged.</summary>
    public void Forget() => AsTask().ContinueWith(t => ZContexts.Error(ZEnv.Log, t.Exception, "[TASK] forgotten task failed"), TaskContinuationOptions.OnlyOnFaulted);

    public static implicit operator ZTask(Task task) => new(task);
    public static implicit operator Task(ZTask task) => task.AsTask();
    public static implicit operator ZTask(Cysharp.Threading.Tasks.UniTask task) => new(task.AsTask());
}

[AsyncMethodBuilder(typeof(ZTaskMethodBuilder<>))]
public readonly struct ZTask<T>
{
    private readonly Task<T> _task;
    public ZTask(Task<T> task) { _task = task; }

    public Task<T> AsTask() => _task ?? Task.FromResult(default(T));
    public TaskAwaiter<T> GetAwaiter() => AsTask().GetAwaiter();
    public void Forget() => ((ZTask)AsTask()).Forget();

    public static implicit operator ZTask<T>(Task<T> task) => new(task);
    public static implicit operator Task<T>(ZTask<T> task) => task.AsTask();
    public static implicit operator ZTask(ZTask<T> task) => new(task.AsTask());
}

public struct ZTaskMethodBuilder
{
    private AsyncTaskMethodBuilder _b;
    public static ZTaskMethodBuilder Create() => new() { _b = AsyncTaskMethodBuilder.Create() };
    public ZTask Task => new(_b.Task);
    public void Start<TSM>(ref TSM sm) where TSM : IAsyncStateMachine => _b.Start(ref sm);
    public void SetStateMachine(IAsyncStateMachine sm) => _b.SetStateMachine(sm);
    public void SetResult() => _b.SetResult();
    public void SetException(Exception e) => _b.SetException(e);
    public void AwaitOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : INotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitOnCompleted(ref a, ref sm);
    public void AwaitUnsafeOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : ICriticalNotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitUnsafeOnCompleted(ref a, ref sm);
}

public struct ZTaskMethodBuilder<T>
{
    private AsyncTaskMethodBuilder<T> _b;
    public static ZTaskMethodBuilder<T> Create() => new() { _b = AsyncTaskMethodBuilder<T>.Create() };
    public ZTask<T> Task => new(_b.Task);
    public void Start<TSM>(ref TSM sm) where TSM : IAsyncStateMachine => _b.Start(ref sm);
    public void SetStateMachine(IAsyncStateMachine sm) => _b.SetStateMachine(sm);
    public void SetResult(T result) => _b.SetResult(result);
    public void SetException(Exception e) => _b.SetException(e);
    public void AwaitOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : INotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitOnCompleted(ref a, ref sm);
    public void AwaitUnsafeOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : ICriticalNotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitUnsafeOnCompleted(ref a, ref sm);
}
