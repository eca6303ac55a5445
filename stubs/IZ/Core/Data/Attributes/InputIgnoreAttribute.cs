// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.InputIgnore), which can't be had:
// marks a member the API does not take as input; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class InputIgnoreAttribute : Attribute { }
