// Stand-in for UniTask's conversions (Cysharp.Threading.Tasks.UniTaskExtensions and the Unity
// AsyncOperation extensions), which are not served here: Task to UniTask (or left to run on
// unawaited, as a forgotten UniTask), awaiting an AsyncOperation (it completes on the player loop),
// and a web request to a UniTask that fails with UnityWebRequestException when the request did not
// succeed.
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace Cysharp.Threading.Tasks;

public static class UniTaskExtensions
{
    public static UniTask AsUniTask(this Task task) => new(task);
    public static UniTask<T> AsUniTask<T>(this Task<T> task) => new(task);
    public static void Forget(this Task task) => task.AsUniTask().Forget();

    public static AsyncOperationAwaiter GetAwaiter(this AsyncOperation op) => new(op);

    public static UniTask<UnityWebRequest> ToUniTask(this UnityWebRequestAsyncOperation op)
    {
        var tcs = new TaskCompletionSource<UnityWebRequest>();
        op.completed += _ =>
        {
            if (op.webRequest.result == UnityWebRequest.Result.Success) tcs.SetResult(op.webRequest);
            else tcs.SetException(new UnityWebRequestException(op.webRequest));
        };
        return new(tcs.Task);
    }
}

public readonly struct AsyncOperationAwaiter : INotifyCompletion
{
    private readonly AsyncOperation _op;
    public AsyncOperationAwaiter(AsyncOperation op) { _op = op; }
    public bool IsCompleted => _op.isDone;
    public void GetResult() { }
    public void OnCompleted(Action continuation) => _op.completed += _ => continuation();
}

public class UnityWebRequestException : Exception
{
    public UnityWebRequestException(UnityWebRequest request) : base(request.error) { }
}
