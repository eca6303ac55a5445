using IZ.Core.Auth;
using IZ.Core.Contexts;

namespace Veldetro.Core.Songs;

/// <summary>Who may read a song or score, in rising order: from Shared on, everyone.</summary>
public enum License
{
    Private,
    Shared,
    Public
}

/// <summary>Something under a licence that its owner can delete.</summary>
public interface IAmLicensed : IZOwned
{
    IZContext Context { get; }
    License License { get; }
    DateTime? DeletedAt { get; }
}
