// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: logic that belongs
// to a context and logs through it.
using Serilog;

namespace IZ.Core.Contexts;

public abstract class LogicBase : IHaveLogger, IDisposable
{
    public IZContext Context { get; protected set; }
    public virtual ILogger Log => Context?.Log ?? ZEnv.Log;
    public bool IsDisposed { get; private set; }

    protected LogicBase(IZContext context) { Context = context; }

    public virtual void Dispose() { IsDisposed = true; }
}
