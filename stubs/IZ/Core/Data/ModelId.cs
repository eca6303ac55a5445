// Stand-in for the maker's IZ framework (IZ.Core.Data.ModelId), which can't be had: a stored
// model with a string id. Related lists are resolved from what is loaded in memory.
using System.Collections;
using IZ.Core.Contexts;

namespace IZ.Core.Data;

public class ModelId : ApiObject, IHaveId<string>
{
    public const string IdSeparator = "/";

    public string Id { get; set; }

    public ModelId() { }

    public ModelId(IZContext context, string id)
    {
        Context = context;
        Id = id;
    }

    /// <summary>A child's id: the parent's id and the child's own part, joined.</summary>
    public static string CreateChildId(string parentId, string childId) => $"{parentId}{IdSeparator}{childId}";

    /// <summary>
    /// The related models held in the named list property whose foreign key matches the id.
    /// </summary>
    protected Task<T[]> ResolveArray<T>(string id, string property, string foreignKey)
    {
        var list = GetType().GetProperty(property)?.GetValue(this) as IEnumerable ?? Array.Empty<T>();
        var fk = typeof(T).GetProperty(foreignKey);
        return Task.FromResult(list.OfType<T>().Where(m => fk == null || Equals(fk.GetValue(m) ?? id, id)).ToArray());
    }

    public override string ToString() => $"<{GetType().Name} {Id}>";
}
