// Stand-in for the maker's IZ framework (IZ.Core.Data), which can't be had: building and loading
// queries on the model store.
using System.Linq.Expressions;
using IZ.Core.Contexts;

namespace IZ.Core.Data;

public static class DataModelLoader
{
    public static IZQueryable<T> QueryForId<T>(IZContext context, string id) where T : ModelId =>
        context.QueryFor<T>().Filter(m => m.Id == id);

    public static IZFetchQueryable<T, TP> Fetch<T, TP>(this IZQueryable<T> query, Expression<Func<T, TP>> member) =>
        Fetched<T, TP>(query, [MemberName(member)]);

    public static IZFetchQueryable<T, TN> ThenFetch<T, TP, TN>(this IZFetchQueryable<T, TP> query, Expression<Func<TP, TN>> member) =>
        Fetched<T, TN>(query, [.. PathOf(query), MemberName(member)]);

    /// <summary>After a list was fetched: fetches a member of each of its items.</summary>
    public static IZFetchQueryable<T, TN> ThenFetch<T, TP, TN>(this IZFetchQueryable<T, IEnumerable<TP>> query, Expression<Func<TP, TN>> member) =>
        Fetched<T, TN>(query, [.. PathOf(query), MemberName(member)]);

    public static IZQueryable<T> Filter<T>(this IZQueryable<T> query, Expression<Func<T, bool>> predicate) =>
        new ZQueryable<T, object>(StoreOf(query), Queryable.Where(query, predicate), context: query.Context);

    public static IZQueryable<T> ZOrderBy<T, TK>(this IZQueryable<T> query, Expression<Func<T, TK>> key) =>
        new ZQueryable<T, object>(StoreOf(query), Queryable.OrderBy(query, key), context: query.Context);

    public static Task<List<T>> LoadDataModelsAsync<T>(this IQueryable<T> query) => Task.FromResult(query.ToList());

    /// <summary>The first model, or null; with a message, a missing model throws it.</summary>
    public static Task<T> LoadDataModelAsync<T>(this IQueryable<T> query, string requiredMessage = null)
    {
        var ret = query.FirstOrDefault();
        if (ret == null && requiredMessage != null) throw new KeyNotFoundException(requiredMessage);
        return Task.FromResult(ret);
    }

    public static Task<T> LoadRequiredDataModelAsync<T>(this IQueryable<T> query) =>
        query.LoadDataModelAsync($"Missing {typeof(T).Name}");

    private static ZQueryable<T, TN> Fetched<T, TN>(IQueryable<T> query, string[] path)
    {
        var store = StoreOf(query);
        return new(store, query.AsEnumerable().Select(m => { store?.ResolvePath(m, path); return m; }).AsQueryable(), path, (query as IZQueryable<T>)?.Context);
    }

    private static ZDataStore StoreOf(IQueryable query) => (query as IZStoreQuery)?.Store;
    private static string[] PathOf(IQueryable query) => (query as IZStoreQuery)?.FetchPath ?? [];

    private static string MemberName(LambdaExpression member) =>
        (member.Body as MemberExpression)?.Member.Name ?? throw new ArgumentException($"{member} is not a member");
}
