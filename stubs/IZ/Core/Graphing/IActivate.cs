// Stand-in for the maker's IZ framework (IZ.Core.Graphing), which can't be had: something that is
// active for a while.
namespace IZ.Core.Graphing;

public interface IActivate
{
    bool IsActive { get; }
}
