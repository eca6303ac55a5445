// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.Observable), which can't be had:
// a value reported to analytics, under the given name; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class ObservableAttribute : Attribute
{
    public string Name { get; }
    public ObservableAttribute(string name = null) { Name = name; }
}
