// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.OutputIgnore), which can't be had:
// marks a member the API leaves out of its output; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class OutputIgnoreAttribute : Attribute { }
