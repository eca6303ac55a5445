// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.ApiIndex), which can't be had:
// names the properties a stored model is indexed by; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class ApiIndexAttribute : Attribute
{
    public string[] Properties { get; }
    public ApiIndexAttribute(params string[] properties) { Properties = properties; }
}
