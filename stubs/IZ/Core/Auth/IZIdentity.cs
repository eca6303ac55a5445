// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: who a context acts as.
namespace IZ.Core.Auth;

public interface IZIdentity
{
    ZUserRole Role { get; }

    /// <summary>The signed-in user, or null for a visitor.</summary>
    IZUser IZUser => null;
}
