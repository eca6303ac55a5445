// Stand-in for the maker's IZ framework (IZ.Core.Data.Seeds), which can't be had: a seed fills the
// store with the models its stubs describe, matching stored models by id so seeding again updates
// them in place.
using IZ.Core.Contexts;

namespace IZ.Core.Data.Seeds;

public abstract class DataSeed : TransientObject
{
    /// <summary>Whether the client builds these stubs itself rather than asking the server.</summary>
    public virtual bool StubOnClient => false;

    public abstract Task Seed(IZContext context);
}

public abstract class DataSeed<M, S> : DataSeed where M : ModelId, new() where S : DataStub<M>
{
    public List<S> Stubs { get; private set; } = new();

    /// <summary>The stored models, with what the stubs update.</summary>
    protected virtual IZQueryable<M> FetchQuery() => Context.QueryFor<M>(null, DataModelTracking.Full);

    protected abstract Task<List<S>> GetStubs();

    public override async Task Seed(IZContext context)
    {
        Context = context;
        Stubs = await GetStubs();
        var stored = await FetchQuery().LoadDataModelsAsync();
        foreach (var stub in Stubs) await stub.Upsert(context, stored.FirstOrDefault(m => m.Id == stub.ItemId));
        ZContexts.Information(Log, "[SEED] {seed}: {count} stubs", GetType().Name, Stubs.Count);
    }
}
