// Stand-in for the maker's IZ framework (IZ.Core.Api), which can't be had: the server's event
// topics, one per subscription operation and topic argument. Publishing a message id on a topic
// hands it to each subscriber, in the order they subscribed.
using System.Runtime.CompilerServices;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;

namespace IZ.Core.Api;

public static class ZTopics
{
    private record Listener(string Topic, Func<string, Task> OnMessage);

    private class Subscription<T>(List<Listener> list, Listener listener) : IGraphQlWebSocket<T>
    {
        public void Dispose() { lock (list) list.Remove(listener); }
    }

    private static readonly ConditionalWeakTable<ZApp, List<Listener>> Listeners = new();

    private static string Topic(string operation, string topic) => operation + ":" + topic;

    public static async Task Publish(this IZContext context, string operation, string topic, string messageId)
    {
        var list = Listeners.GetOrCreateValue(context.App);
        Listener[] found;
        lock (list) found = list.Where(l => l.Topic == Topic(operation, topic)).ToArray();
        foreach (var l in found) await l.OnMessage(messageId);
    }

    internal static IGraphQlWebSocket<T> Listen<T>(ZApp app, string operation, string topic, Func<string, Task> onMessage)
    {
        var list = Listeners.GetOrCreateValue(app);
        var listener = new Listener(Topic(operation, topic), onMessage);
        lock (list) list.Add(listener);
        return new Subscription<T>(list, listener);
    }
}
