// Stand-in for the maker's IZ framework (IZ.Core.Data.ICreatedAt), which can't be had: a model the
// store stamps with the time it is first saved, when it has none.
namespace IZ.Core.Data;

public interface ICreatedAt
{
    DateTime CreatedAt { get; set; }
}
