// Stand-in for the maker's IZ framework (IZ.Core.Api.GraphQLWebSockets), which can't be had: a
// subscription held open, and the receiver it hands each message to.
namespace IZ.Core.Api.GraphQLWebSockets;

public interface IGraphQLWebSocketDelegate<in T>
{
    Task OnMessage(T message);
}

/// <summary>An open subscription; disposing it stops the messages.</summary>
public interface IGraphQlWebSocket<T> : IDisposable { }
