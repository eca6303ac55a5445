// Stand-in for StrawberryShake (the GraphQL client runtime, not served here): an operation's
// document and request, and the result the client hands back.
namespace StrawberryShake;

public enum OperationKind { Query }

public enum RequestStrategy { Default }

public enum ExecutionStrategy { NetworkOnly }

public interface IDocument
{
    OperationKind Kind { get; }
    ReadOnlySpan<byte> Body { get; }
    DocumentHash Hash { get; }
}

public record DocumentHash(string Algorithm, string Value);

public class OperationRequest(string id, string name, IDocument document, IReadOnlyDictionary<string, object> variables,
    IReadOnlyDictionary<string, object> files, RequestStrategy strategy)
{
    public string Id { get; } = id;
    public string Name { get; } = name;
    public IDocument Document { get; } = document;
    public IReadOnlyDictionary<string, object> Variables { get; } = variables;
}

public interface IOperationRequestFactory
{
    Type ResultType { get; }
    OperationRequest Create(IReadOnlyDictionary<string, object> variables);
}

public class GraphQLClientException(string message) : Exception(message);

public interface IClientError
{
    string Message { get; }
}

public record ClientError(string Message) : IClientError;

public interface IOperationResult<out T> where T : class
{
    /// <summary>The data, or null when the server sent none.</summary>
    T Data { get; }
    IReadOnlyList<IClientError> Errors { get; }
}

public record OperationResult<T>(T Data, IReadOnlyList<IClientError> Errors) : IOperationResult<T> where T : class;

/// <summary>Applies a later reply (such as a deferred part) to a result; only named by clients here.</summary>
public interface IResultPatcher<T> { }
