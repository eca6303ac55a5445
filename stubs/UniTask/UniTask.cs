// Stand-in for UniTask (Cysharp.Threading.Tasks.UniTask/UniTask<T>), which is not served here: awaitables
// over a Task, usable as async return types. Awaited on the player loop they continue on the loop
// (through the loop's SynchronizationContext), and the waits in UniTask.Factory.cs are stepped by it.
using System.Runtime.CompilerServices;

namespace Cysharp.Threading.Tasks;

public enum UniTaskStatus { Pending = 0, Succeeded = 1, Faulted = 2, Canceled = 3 }

[AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
public readonly partial struct UniTask
{
    private readonly Task _task;
    public UniTask(Task task) { _task = task; }

    public Task AsTask() => _task ?? Task.CompletedTask;
    public UniTaskStatus Status => Of(_task);
    /// <summary>
    /// Wrapping a Task, this can be awaited any number of times, each giving the same result or
    /// rethrowing the same exception, whereas a UniTask is meant to be awaited only once.
    /// </summary>
    public Awaiter GetAwaiter() => new(AsTask().GetAwaiter());

    /// <summary>Runs on unawaited; a failure (other than a cancel) is logged, as UniTask's scheduler does.</summary>
    public void Forget() => _task?.ContinueWith(t => { if (t.Exception.InnerException is not OperationCanceledException) UnityEngine.Debug.LogException(t.Exception.InnerException); },
        TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);

    internal static UniTaskStatus Of(Task t) => t == null || t.IsCompletedSuccessfully ? UniTaskStatus.Succeeded
        : t.IsCanceled ? UniTaskStatus.Canceled : t.IsFaulted ? UniTaskStatus.Faulted : UniTaskStatus.Pending;

    public readonly struct Awaiter : ICriticalNotifyCompletion
    {
        private readonly TaskAwaiter _a;
        internal Awaiter(TaskAwaiter a) { _a = a; }
        public bool IsCompleted => _a.IsCompleted;
        public void GetResult() => _a.GetResult();
        /// <summary>
        /// TaskAwaiter captures the current SynchronizationContext and posts the continuation
        /// through it, unlike UniTask, whose awaiters ignore the SynchronizationContext and run the
        /// continuation where the task completes.
        /// </summary>
        public void OnCompleted(Action continuation) => _a.OnCompleted(continuation);
        public void UnsafeOnCompleted(Action continuation) => _a.UnsafeOnCompleted(continuation);
    }
}

[AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
public readonly struct UniTask<T>
{
    private readonly Task<T> _task;
    public UniTask(Task<T> task) { _task = task; }

    public Task<T> AsTask() => _task ?? Task.FromResult(default(T));
    public UniTaskStatus Status => UniTask.Of(_task);
    public Awaiter GetAwaiter() => new(AsTask().GetAwaiter());
    public void Forget() => new UniTask(_task).Forget();

    public readonly struct Awaiter : ICriticalNotifyCompletion
    {
        private readonly TaskAwaiter<T> _a;
        internal Awaiter(TaskAwaiter<T> a) { _a = a; }
        public bool IsCompleted => _a.IsCompleted;
        public T GetResult() => _a.GetResult();
        public void OnCompleted(Action continuation) => _a.OnCompleted(continuation);
        public void UnsafeOnCompleted(Action continuation) => _a.UnsafeOnCompleted(continuation);
    }
}

public struct AsyncUniTaskMethodBuilder
{
    private AsyncTaskMethodBuilder _b;
    public static AsyncUniTaskMethodBuilder Create() => new() { _b = AsyncTaskMethodBuilder.Create() };
    public UniTask Task => new(_b.Task);
    public void Start<TSM>(ref TSM sm) where TSM : IAsyncStateMachine => _b.Start(ref sm);
    public void SetStateMachine(IAsyncStateMachine sm) => _b.SetStateMachine(sm);
    public void SetResult() => _b.SetResult();
    public void SetException(Exception e) => _b.SetException(e);
    public void AwaitOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : INotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitOnCompleted(ref a, ref sm);
    public void AwaitUnsafeOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : ICriticalNotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitUnsafeOnCompleted(ref a, ref sm);
}

public struct AsyncUniTaskMethodBuilder<T>
{
    private AsyncTaskMethodBuilder<T> _b;
    public static AsyncUniTaskMethodBuilder<T> Create() => new() { _b = AsyncTaskMethodBuilder<T>.Create() };
    public UniTask<T> Task => new(_b.Task);
    public void Start<TSM>(ref TSM sm) where TSM : IAsyncStateMachine => _b.Start(ref sm);
    public void SetStateMachine(IAsyncStateMachine sm) => _b.SetStateMachine(sm);
    public void SetResult(T result) => _b.SetResult(result);
    public void SetException(Exception e) => _b.SetException(e);
    public void AwaitOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : INotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitOnCompleted(ref a, ref sm);
    public void AwaitUnsafeOnCompleted<TA, TSM>(ref TA a, ref TSM sm) where TA : ICriticalNotifyCompletion where TSM : IAsyncStateMachine => _b.AwaitUnsafeOnCompleted(ref a, ref sm);
}
