// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes), which can't be had:
// the API attributes the project's data classes carry. They hold their arguments for
// reflection and do nothing else.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class ApiDocsAttribute : Attribute
{
    public string Docs { get; }
    public ApiDocsAttribute(string docs = null) { Docs = docs; }
}
