// Stand-in for the maker's IZ framework (IZ.Core.Data.IAutoUpdate), which can't be had: a model
// that updates its own fields before the store saves it.
namespace IZ.Core.Data;

public interface IAutoUpdate
{
    void OnSavingData(DataState state);
}
