// Stand-in for the maker's IZ framework (IZ.Core.Data), which can't be had: an object that lives
// only in memory and belongs to a context.
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using Serilog;

namespace IZ.Core.Data;

public abstract class TransientObject : IHaveLogger, IDisposable
{
    [JsonIgnore] public IZContext Context { get; set; }
    [JsonIgnore] public virtual ILogger Log => Context?.Log ?? ZEnv.Log;

    protected TransientObject() { }
    protected TransientObject(IZContext context) { Context = context; }

    public virtual void Dispose() { }
}
