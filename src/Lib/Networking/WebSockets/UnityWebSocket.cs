using System.Net.WebSockets;

namespace Lib.Networking.WebSockets
{
	/// <summary>
	/// Makes the web sockets GraphQL subscriptions talk over (graphql-transport-ws); the subscriber
	/// connects them.
	/// </summary>
	public static class UnityWebSocket
	{
		public static WebSocket Create()
		{
			var socket = new ClientWebSocket();
			socket.Options.AddSubProtocol("graphql-transport-ws");
			return socket;
		}
	}
}
