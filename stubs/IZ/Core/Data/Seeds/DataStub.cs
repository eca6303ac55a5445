// Stand-in for the maker's IZ framework (IZ.Core.Data.Seeds), which can't be had: a stub describes
// a model that seeding puts in the store; Upsert copies it onto the stored model (or a new one).
using IZ.Core.Contexts;

namespace IZ.Core.Data.Seeds;

public abstract class DataStub<T> where T : ApiObject, new()
{
    /// <summary>The id of the model this stub makes.</summary>
    public abstract string ItemId { get; }

    protected virtual T CreateStub(IZContext context) => new() { Context = context };

    public T Stub(IZContext context) => CreateStub(context);

    protected virtual Task UpdateDataModel(IZContext context, T dbData, bool isInsert) => Task.CompletedTask;

    /// <summary>Brings the existing model (or, when null, a new one) in line with the stub and stores it.</summary>
    public async Task<T> Upsert(IZContext context, T existing)
    {
        var data = existing ?? CreateStub(context);
        await UpdateDataModel(context, data, existing == null);
        return context.Data.Save(data, existing == null ? DataState.Created : DataState.Updated);
    }
}

/// <summary>A stub whose model's id is the stub's id.</summary>
public abstract class DataStubId<T> : DataStub<T> where T : ModelId, new()
{
    protected string _id;

    public override string ItemId => _id;

    protected DataStubId(string id, string parentId = null) { _id = id; }

    protected override T CreateStub(IZContext context) => new() { Context = context, Id = ItemId };
}
