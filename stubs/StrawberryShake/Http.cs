// Stand-in for StrawberryShake (the GraphQL client runtime, not served here): running an
// operation: the request is posted as JSON over HTTP and the reply's data and errors become the
// result.
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using StrawberryShake.Json;

namespace StrawberryShake;

public interface IHttpConnection
{
    /// <summary>Sends the request; the reply body, whatever the HTTP status, as JSON.</summary>
    Task<JsonDocument> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default);
}

/// <summary>Posts to the client's base address.</summary>
public class HttpConnection(Func<HttpClient> createClient) : IHttpConnection
{
    public async Task<JsonDocument> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default)
    {
        using var client = createClient();
        using var reply = await client.PostAsJsonAsync("", new
        {
            id = request.Id,
            operationName = request.Name,
            query = Encoding.UTF8.GetString(request.Document.Body),
            variables = request.Variables,
        }, cancellationToken);
        return await JsonDocument.ParseAsync(await reply.Content.ReadAsStreamAsync(cancellationToken), default, cancellationToken);
    }
}

/// <summary>Builds a typed result from a reply: "data" through the operation's own builder, and
/// each of "errors" as a client error.</summary>
public abstract class OperationResultBuilder<T> where T : class
{
    protected abstract IOperationResultDataFactory<T> ResultDataFactory { get; }
    protected abstract IOperationResultDataInfo BuildData(JsonElement obj);

    public IOperationResult<T> Build(JsonDocument reply)
    {
        var root = reply.RootElement;
        var errors = root.GetPropertyOrNull("errors") is { ValueKind: JsonValueKind.Array } list
            ? list.EnumerateArray().Select(e => (IClientError)new ClientError(e.GetPropertyOrNull("message")?.GetString())).ToList()
            : [];
        var data = root.GetPropertyOrNull("data") is { ValueKind: JsonValueKind.Object } obj
            ? ResultDataFactory.Create(BuildData(obj))
            : null;
        return new OperationResult<T>(data, errors);
    }
}

public interface IOperationExecutor<T> where T : class
{
    Task<IOperationResult<T>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default);
    IObservable<IOperationResult<T>> Watch(OperationRequest request, ExecutionStrategy? strategy = null);
}

public class OperationExecutor<T>(IHttpConnection connection, OperationResultBuilder<T> builder) : IOperationExecutor<T> where T : class
{
    public async Task<IOperationResult<T>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default)
    {
        using var reply = await connection.ExecuteAsync(request, cancellationToken);
        return builder.Build(reply);
    }

    /// <summary>Runs the request for each observer and hands it the one result.</summary>
    public IObservable<IOperationResult<T>> Watch(OperationRequest request, ExecutionStrategy? strategy = null) => new Watcher(this, request);

    private class Watcher(OperationExecutor<T> executor, OperationRequest request) : IObservable<IOperationResult<T>>
    {
        public IDisposable Subscribe(IObserver<IOperationResult<T>> observer)
        {
            var cancel = new CancellationTokenSource();
            executor.ExecuteAsync(request, cancel.Token).ContinueWith(t =>
            {
                if (t.IsCompletedSuccessfully) { observer.OnNext(t.Result); observer.OnCompleted(); }
                else observer.OnError(t.Exception?.GetBaseException() ?? new OperationCanceledException());
            });
            return cancel;
        }
    }
}
