// Stand-in for the maker's IZ framework (IZ.Core.Data.ApiObject), which can't be had: a data
// object the API serves, belonging to a context; children made through it know their parent.
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using Serilog;

namespace IZ.Core.Data;

/// <summary>An object with an id of type TId.</summary>
public interface IHaveId<TId>
{
    TId Id { get; set; }
}

public abstract class ApiObject : IHaveLogger
{
    [JsonIgnore, NotMapped] public IZContext Context { get; set; }
    [JsonIgnore, NotMapped] public virtual ILogger Log => Context?.Log ?? ZEnv.Log;

    /// <summary>Called after the object is read back: it joins the context.</summary>
    public virtual void OnDeserialized(IZContext context) { Context = context; }

    /// <summary>Tells a child made by <see cref="CreateChildModelId{T,TId}"/> who its parent is.</summary>
    public virtual void SetParent(ApiObject parent) { }

    /// <summary>A new child with the id, this object as its parent and, unless told not to, this context.</summary>
    public T CreateChildModelId<T, TId>(TId id, bool inheritContext = true) where T : ApiObject, IHaveId<TId>, new()
    {
        var child = new T { Id = id };
        if (inheritContext) child.Context = Context;
        child.SetParent(this);
        return child;
    }

    /// <summary>A new child with a new unique id.</summary>
    public T CreateChildModelId<T>() where T : ModelId, new() => CreateChildModelId<T, string>(ModelId.GenerateId());
}
