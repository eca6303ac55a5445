// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.ApiFormat), which can't be had:
// names the output format a member belongs to; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
public class ApiFormatAttribute : Attribute
{
    public string Format { get; }
    public ApiFormatAttribute(string format) { Format = format; }
}
