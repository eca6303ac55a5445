/*
 * Adapts UniTask values to the standard ValueTask and IAsyncEnumerable types so they can be
 * awaited and iterated with await foreach. Each source wraps one UniTask and its awaiter and
 * forwards status, result and completion callbacks. The enumerator adapter passes its
 * MoveNextAsync and DisposeAsync results through those sources.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;
using Cysharp.Threading.Tasks;

namespace Lib.UniTasks
{
    /// <summary>
    /// The token is ignored by every member; each instance here backs one ValueTask created with
    /// token 0.
    /// </summary>
    internal class UniTaskValueTaskSource : IValueTaskSource
    {
        private readonly UniTask task;
        private readonly UniTask.Awaiter awaiter;

        public UniTaskValueTaskSource(UniTask task)
        {
            this.task = task;
            awaiter = task.GetAwaiter();
        }

        public void GetResult(short token) => awaiter.GetResult();
        /// <summary>
        /// Converts UniTaskStatus by numeric value; both enums order Pending, Succeeded, Faulted
        /// and Canceled the same way.
        /// </summary>
        public ValueTaskSourceStatus GetStatus(short token) => (ValueTaskSourceStatus)task.Status;
        /// <summary>
        /// The captured state is handed back to the ValueTask continuation; flags are not
        /// consulted.
        /// </summary>
        public void OnCompleted(Action<object> continuation, object state, short token, ValueTaskSourceOnCompletedFlags flags) => awaiter.OnCompleted(() => continuation(state));
    }

    internal class UniTaskValueTaskSource<T> : IValueTaskSource<T>
    {
        private readonly UniTask<T> task;
        private readonly UniTask<T>.Awaiter awaiter;

        public UniTaskValueTaskSource(UniTask<T> task)
        {
            this.task = task;
            awaiter = task.GetAwaiter();
        }

        public T GetResult(short token) => awaiter.GetResult();
        public ValueTaskSourceStatus GetStatus(short token) => (ValueTaskSourceStatus)task.Status;
        public void OnCompleted(Action<object> continuation, object state, short token, ValueTaskSourceOnCompletedFlags flags) => awaiter.OnCompleted(() => continuation(state));
    }

    internal sealed class UniTaskAsyncEnumerableToAsyncEnumerable<T> : IAsyncEnumerable<T>
    {
        private readonly IUniTaskAsyncEnumerable<T> source;

        public UniTaskAsyncEnumerableToAsyncEnumerable(IUniTaskAsyncEnumerable<T> source)
        {
            this.source = source;
        }

        public IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The cancellation token goes to the UniTask enumerator; the wrapper adds no
            // cancellation of its own.
            return new Enumerator(source.GetAsyncEnumerator(cancellationToken));
        }

        public static ValueTask AsValueTask(UniTask task)
        {
            return new ValueTask(new UniTaskValueTaskSource(task), 0);
        }

        private sealed class Enumerator : IAsyncEnumerator<T>
        {
            private readonly IUniTaskAsyncEnumerator<T> enumerator;

            public Enumerator(IUniTaskAsyncEnumerator<T> enumerator)
            {
                this.enumerator = enumerator;
            }

            public T Current => enumerator.Current;

            public ValueTask DisposeAsync()
            {
                return AsValueTask(enumerator.DisposeAsync());
            }

            public ValueTask<bool> MoveNextAsync()
            {
                // Every call wraps a fresh source, so each returned ValueTask<bool> is awaited
                // once.
                return new ValueTask<bool>(new UniTaskValueTaskSource<bool>(enumerator.MoveNextAsync()), 0);
            }
        }
    }
}
