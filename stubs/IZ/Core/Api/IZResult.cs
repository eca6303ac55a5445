// Stand-in for the maker's IZ framework (IZ.Core.Api), which can't be had: one operation of a
// request, run when executed. Execute enforces the operation's [ApiAuthorize] against the caller's
// role, then runs the resolver's work in-process. Subscribe (for a subscription operation) runs
// the operation again for each message published on its [ApiTopic] argument, with the message id
// as its [EventMessage] argument, and hands the result to the receiver. As over a network, the work
// gets copies of the arguments it captured, the caller gets a copy of the result, and a failure
// reaches the caller as a GraphException (its errors' reasons kept), handed to the app first; the
// store is written once the work is done.
using System.Reflection;
using System.Runtime.CompilerServices;
using IZ.Client.Queries;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace IZ.Core.Api;

public interface IZResult<T>
{
    ZRequestPlan Plan { get; }
    Task<T> Execute(string tag = null);
    Task<IGraphQlWebSocket<T>> Subscribe(IGraphQLWebSocketDelegate<T> receiver);
}

/// <summary>The operation's name and the arguments it was called with.</summary>
public record ZRequestPlan(string Name, object[] Args);

public class ZResult<T> : IZResult<T>
{
    private readonly ZResolverBase _resolver;
    private readonly Func<ZRequestPlan, Task<T>> _resolve;
    private readonly Delegate _work;
    public ZRequestPlan Plan { get; }

    public ZResult(ZResolverBase resolver, ZRequestPlan plan, Func<ZRequestPlan, Task<T>> resolve, Delegate work = null)
    {
        _resolver = resolver;
        Plan = plan;
        _resolve = resolve;
        _work = work ?? resolve;
    }

    private void Authorize()
    {
        var type = _resolver.GetType();
        var auth = type.GetMethods().Where(m => m.Name == Plan.Name).Select(m => m.GetCustomAttribute<ApiAuthorizeAttribute>()).FirstOrDefault(a => a != null)
                   ?? type.GetCustomAttribute<ApiAuthorizeAttribute>();
        var identity = _resolver.Context.CurrentIdentity;
        if (auth != null && !auth.Policy.Admits(identity))
            throw new UnauthorizedAccessException($"{type.Name}.{Plan.Name} needs {auth.Policy}; caller is {identity?.Role ?? ZUserRole.Visitor}");
    }

    public async Task<T> Execute(string tag = null)
    {
        var caller = (_resolver.Context as ZRequestContext)?.Caller ?? _resolver.Context;
        try
        {
            Authorize();
            ZContexts.Debug(_resolver.Log, "[API] {type}.{op} {tag}", _resolver.GetType().Name, Plan.Name, tag);
            // The closure's captured arguments (not the resolver, nor an outer closure) are swapped for copies.
            if (_work.Target is { } closure && closure.GetType().IsDefined(typeof(CompilerGeneratedAttribute)))
                foreach (var f in closure.GetType().GetFields().Where(f => !f.Name.StartsWith('<') && !f.FieldType.IsDefined(typeof(CompilerGeneratedAttribute))))
                    f.SetValue(closure, ZCopy.Of(f.GetValue(closure), _resolver.Context));
            var result = await _resolve(Plan);
            if (_resolver is ZMutationBase) _resolver.Context.Data.Flush();
            return ZCopy.Of(result, caller);
        }
        catch (Exception e)
        {
            var gx = new GraphException(caller, Plan.Name, (e as GraphException)?.Errors ?? [new GraphError { Message = e.Message }], e);
            caller.App.HandleZException(gx);
            throw gx;
        }
    }

    public Task<IGraphQlWebSocket<T>> Subscribe(IGraphQLWebSocketDelegate<T> receiver)
    {
        Authorize();
        var method = _resolver.GetType().GetMethods().First(m => m.Name == Plan.Name);
        var ps = method.GetParameters();
        var topic = Plan.Args[Array.FindIndex(ps, p => p.IsDefined(typeof(ApiTopicAttribute)))]?.ToString();
        var messageAt = Array.FindIndex(ps, p => p.IsDefined(typeof(EventMessageAttribute)));
        return Task.FromResult(ZTopics.Listen<T>(_resolver.Context.App, Plan.Name, topic, async messageId =>
        {
            var args = (object[])Plan.Args.Clone();
            args[messageAt] = messageId;
            await receiver.OnMessage(await ((IZResult<T>)method.Invoke(_resolver, args)).Execute());
        }));
    }
}
