// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: a thing that logs.
using Serilog;

namespace IZ.Core.Contexts;

public interface IHaveLogger
{
    ILogger Log { get; }
}
