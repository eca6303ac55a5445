// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.ApiFormat), which can't be had:
// names the output formats a member belongs to; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
public class ApiFormatAttribute : Attribute
{
    public string[] Formats { get; }
    public ApiFormatAttribute(params string[] formats) { Formats = formats; }
}

/// <summary>The format names (not an attribute, so [ApiFormat] means ApiFormatAttribute).</summary>
public static class ApiFormat
{
    public const string Score = "Score";
    public const string Full = "Full";
}
