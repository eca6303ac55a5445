// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: a thing that
// belongs to a context.
namespace IZ.Core.Contexts;

public interface IHaveContext
{
    IZContext Context { get; }
}
