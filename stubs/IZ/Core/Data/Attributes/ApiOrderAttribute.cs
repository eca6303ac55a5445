// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.ApiOrder), which can't be had:
// the position of a member when packed; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class ApiOrderAttribute : Attribute
{
    public int Order { get; }
    public ApiOrderAttribute(int order) { Order = order; }
}
