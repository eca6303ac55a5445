// Stand-in for the maker's IZ framework (IZ.Core.Observability.Logging), which can't be had: how
// serious an event shown to the user is.
namespace IZ.Core.Observability.Logging;

public enum ZEventLevel
{
    Information,
    Warning,
    Error,
}
