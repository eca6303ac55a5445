// Stand-in for UniTask's async sequences (Cysharp.Threading.Tasks.IUniTaskAsyncEnumerable and the
// Cysharp.Threading.Tasks.Linq namespace), which are not served here: the interfaces the project names.
namespace Cysharp.Threading.Tasks
{
    public interface IUniTaskAsyncEnumerable<out T>
    {
        IUniTaskAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default);
    }

    public interface IUniTaskAsyncEnumerator<out T> : IUniTaskAsyncDisposable
    {
        T Current { get; }
        UniTask<bool> MoveNextAsync();
    }

    public interface IUniTaskAsyncDisposable
    {
        UniTask DisposeAsync();
    }
}

namespace Cysharp.Threading.Tasks.Linq { internal static class NamespaceMarker { } }
