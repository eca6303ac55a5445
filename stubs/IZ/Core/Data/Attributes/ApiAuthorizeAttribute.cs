// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes), which can't be had: marks an
// operation that only callers admitted by the policy may run; the request layer enforces it.
using IZ.Core.Auth;

namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
public class ApiAuthorizeAttribute : Attribute
{
    public ZPolicy Policy { get; }
    public ApiAuthorizeAttribute(ZPolicy policy) { Policy = policy; }
}
