// Stand-in for the maker's IZ framework (IZ.Core.Data.ModelId), which can't be had: a stored
// model with a string id, and the loading of its related models from the store.
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using NUlid;

namespace IZ.Core.Data;

public class ModelId : ApiObject, IHaveId<string>, IItemizable
{
    public const string IdSeparator = "/";

    [Key] public string Id { get; set; }

    [JsonIgnore, NotMapped] public virtual string ItemId => Id;
    /// <summary>The owner's id where an id is unique only within its owner (the rest of a composite key).</summary>
    [JsonIgnore, NotMapped] public virtual string OwnerId => null;

    public ModelId() { }

    public ModelId(IZContext context, string id)
    {
        Context = context;
        Id = id;
    }

    /// <summary>A new, time-ordered unique id.</summary>
    public static string GenerateId() => Ulid.NewUlid().ToString();

    /// <summary>A child's id: the parent's id and the child's own part, joined.</summary>
    public static string CreateChildId(string parentId, string childId) => $"{parentId}{IdSeparator}{childId}";

    /// <summary>The model a navigation property points to: the one set, else the one its foreign
    /// key names in the store.</summary>
    protected ZLocalId<T> ResolveLocalId<T>(string navName) where T : class =>
        new(navName, () => Task.FromResult((Context?.Data.Resolve(this, navName) ?? GetType().GetProperty(navName)?.GetValue(this)) as T));

    /// <summary>The models of a list property: the ones held, else those in the store whose
    /// foreign key is the id; the query may filter or order them. They act in this model's context.</summary>
    protected Task<T[]> ResolveArray<T>(string id, string property, string foreignKey, Func<IZQueryable<T>, IZQueryable<T>> query = null) where T : class
    {
        var held = GetType().GetProperty(property)?.GetValue(this) as IList;
        var fk = typeof(T).GetProperty(foreignKey);
        var source = held is { Count: > 0 } ? held.Cast<T>().ToList()
            : Context?.Data.All<T>().Where(m => Equals(fk?.GetValue(m), id)).ToList() ?? [];
        var q = new ZQueryable<T, object>(Context?.Data, source.AsQueryable());
        var ret = (query?.Invoke(q) ?? q).ToArray();
        if (Context != null) foreach (var m in ret.OfType<ApiObject>()) m.Context = Context;
        return Task.FromResult(ret);
    }

    /// <summary>As above, ordered by the named property when one is given.</summary>
    protected Task<T[]> ResolveArray<T>(string id, string property, string foreignKey, string orderBy, Func<IZQueryable<T>, IZQueryable<T>> query) where T : class =>
        ResolveArray<T>(id, property, foreignKey, q =>
        {
            var ret = query?.Invoke(q) ?? q;
            return orderBy == null ? ret : ret.ZOrderBy(m => typeof(T).GetProperty(orderBy).GetValue(m));
        });

    public override string ToString() => $"<{GetType().Name} {Id}>";
}

/// <summary>A pending look-up of a related model.</summary>
public class ZLocalId<T>(string name, Func<Task<T>> load) where T : class
{
    public async Task<T> Required() => await load() ?? throw new KeyNotFoundException($"Missing {typeof(T).Name} {name}");
    public Task<T> Optional() => load();
}
