// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.ApiParent), which can't be had:
// names the parent a list's items belong to; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class ApiParentAttribute : Attribute
{
    public string Parent { get; }
    public ApiParentAttribute(string parent) { Parent = parent; }
}
