// Stand-in for the maker's IZ framework (IZ.Core.Exceptions), which can't be had: exceptions
// that carry the context they were raised in.
using IZ.Core.Contexts;
using Serilog;

namespace IZ.Core.Exceptions;

public class ZException : Exception
{
    public IZContext Context { get; }
    public ILogger Log => Context?.Log ?? ZEnv.Log;

    public ZException(IZContext context, string message, Exception innerException = null) : base(message, innerException)
    {
        Context = context;
    }
}

/// <summary>A fault inside the program.</summary>
public class InternalZException : ZException
{
    public InternalZException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException) { }
}

/// <summary>A caller handed a value that can't be used.</summary>
public class ParameterZException : ZException
{
    public ParameterZException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException) { }
}
