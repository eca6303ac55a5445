// Stand-in for the maker's IZ framework (IZ.Core.Data.DataState), which can't be had: what is
// happening to a stored model when it is saved.
namespace IZ.Core.Data;

public enum DataState
{
    Created,
    Updated,
}
