// Stand-in for the maker's IZ framework (IZ.Core.Observability), which can't be had: a thing that
// is written into log lines as its text.
namespace IZ.Core.Observability;

public interface IGetLogged { }
