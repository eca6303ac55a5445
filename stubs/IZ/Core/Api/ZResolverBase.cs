// Stand-in for the maker's IZ framework (IZ.Core.Api), which can't be had: the base of the
// project's server classes (queries, mutations, subscriptions). Each operation wraps its work in
// Result, to run when the caller executes it, and finds the app's services through a context.
using IZ.Core.Contexts;

namespace IZ.Core.Api;

public abstract class ZResolverBase : LogicBase
{
    protected ZResolverBase(IZContext context) : base(context) { }

    protected IZResult<T> Result<T>(string name, Func<ZRequestPlan, Task<T>> resolve, params object[] args) =>
        new ZResult<T>(this, new ZRequestPlan(name, args), resolve);

    protected IZResult<T> Result<T>(string name, Func<ZRequestPlan, T> resolve, params object[] args) =>
        new ZResult<T>(this, new ZRequestPlan(name, args), plan => Task.FromResult(resolve(plan)), resolve);

    protected static T GetRequiredService<T>(IZContext context) => context.GetRequiredService<T>();
}

public abstract class ZQueryBase : ZResolverBase
{
    protected ZQueryBase(IZContext context) : base(context) { }
}

public abstract class ZMutationBase : ZResolverBase
{
    protected ZMutationBase(IZContext context) : base(context) { }
}

public abstract class ZSubscriptionBase : ZResolverBase
{
    protected ZSubscriptionBase(IZContext context) : base(context) { }
}
