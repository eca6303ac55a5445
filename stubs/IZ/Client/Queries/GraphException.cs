// Stand-in for the maker's IZ framework (IZ.Client.Queries), which can't be had: a GraphQL reply
// with errors, as an exception; and the builder of the web sockets that subscriptions use.
using System.Net.WebSockets;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace IZ.Client.Queries;

public class GraphErrorExtensions
{
    /// <summary>The server's TuneErrorReason name, if it gave one.</summary>
    public string Reason { get; init; }
}

public class GraphError
{
    public string Message { get; init; }
    public GraphErrorExtensions Extensions { get; init; } = new();
}

public class GraphException : ZException
{
    public string OperationId { get; }
    public IReadOnlyList<GraphError> Errors { get; }

    public GraphException(IZContext context, string operationId, IReadOnlyList<GraphError> errors, Exception innerException = null)
        : base(context, string.Join("\n", errors.Select(e => e.Message)), innerException)
    {
        OperationId = operationId;
        Errors = errors;
    }
}

public static class TuneQueries
{
    /// <summary>Makes the socket a subscription connects to the server with.</summary>
    public static Func<WebSocket> SocketBuilder { get; private set; }

    public static void SetSocketBuilder(Func<WebSocket> builder) => SocketBuilder = builder;
}
