// Stand-in for the maker's IZ framework (IZ.Core.Data.IUrlSlug), which can't be had: a model
// reachable by a slug in a URL.
namespace IZ.Core.Data;

public interface IUrlSlug
{
    string Slug { get; set; }
}
