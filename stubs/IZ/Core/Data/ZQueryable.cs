// Stand-in for the maker's IZ framework (IZ.Core.Data), which can't be had: a query on the model
// store. Fetch and ThenFetch load the named related models (as a database join would) before later
// steps, such as a filter, read them. A query keeps the context it was made in.
using System.Collections;
using System.Linq.Expressions;
using IZ.Core.Contexts;

namespace IZ.Core.Data;

public interface IZQueryable<out T> : IQueryable<T>
{
    IZContext Context { get; }
}

/// <summary>A query whose last step fetched a member of type TP.</summary>
public interface IZFetchQueryable<out T, out TP> : IZQueryable<T> { }

internal interface IZStoreQuery
{
    ZDataStore Store { get; }
    /// <summary>The member names from the model down to the last fetched member.</summary>
    string[] FetchPath { get; }
}

public class ZQueryable<T, TP> : IZFetchQueryable<T, TP>, IZStoreQuery
{
    private readonly IQueryable<T> _inner;
    public ZDataStore Store { get; }
    public string[] FetchPath { get; }
    public IZContext Context { get; }

    public ZQueryable(ZDataStore store, IQueryable<T> inner, string[] fetchPath = null, IZContext context = null)
    {
        Store = store;
        _inner = inner;
        FetchPath = fetchPath ?? [];
        Context = context;
    }

    public Type ElementType => _inner.ElementType;
    public Expression Expression => _inner.Expression;
    public IQueryProvider Provider => _inner.Provider;
    public IEnumerator<T> GetEnumerator() => _inner.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
