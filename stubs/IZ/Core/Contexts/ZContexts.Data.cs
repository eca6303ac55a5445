// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: the data calls made
// on a context, against the app's model store.
using System.Linq.Expressions;
using IZ.Core.Data;

namespace IZ.Core.Contexts;

public static partial class ZContexts
{
    public static IZQueryable<T> QueryFor<T>(this IZContext context, Expression<Func<T, bool>> filter = null, DataModelTracking tracking = default) where T : class
    {
        var q = context.Data.Query<T>(context);
        return filter == null ? q : q.Filter(filter);
    }

    public static IZQueryable<T> QueryForModelId<T, TK>(this IZContext context, TK id) where T : class, IHaveId<TK> =>
        context.QueryFor<T>().Filter(m => EqualityComparer<TK>.Default.Equals(m.Id, id));

    /// <summary>The model, now acting in this context (the store holds one copy: the last loader's).</summary>
    public static async Task<T> LoadRequiredModelId<T>(this IZContext context, string id, bool tracked = false) where T : ModelId
    {
        var model = await context.QueryForModelId<T, string>(id).LoadRequiredDataModelAsync();
        model.Context = context;
        return model;
    }

    /// <summary>A new model in this context with a new unique id; it is stored only when saved.</summary>
    public static T CreateModelId<T>(this IZContext context) where T : ModelId, new() =>
        new() { Context = context, Id = ModelId.GenerateId() };

    /// <summary>Updates the query's first model, or creates one when there is none, then stores it.</summary>
    public static async Task<T> UpsertModel<T>(this IZContext context, IQueryable<T> query, Func<T, DataState, Task> update) where T : ApiObject, new()
    {
        var model = await query.LoadDataModelAsync();
        var state = model == null ? DataState.Created : DataState.Updated;
        model ??= new T { Context = context };
        await update(model, state);
        return context.Data.Save(model, state);
    }
}
