// Stand-in for the maker's IZ framework (IZ.Core.Data), which can't be had: an item a list or a
// page can name by its id.
namespace IZ.Core.Data;

public interface IItemizable
{
    string ItemId { get; }
}

public interface IItemizable<out T>
{
    T ItemId { get; }
}
