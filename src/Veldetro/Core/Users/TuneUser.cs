using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Users;

/// <summary>A user of the app; a context signed in as the user acts with this identity.</summary>
public class TuneUser : ModelId, IZUser
{
    public string Username { get; set; }
    public string Email { get; set; }
    public ZUserRole Role { get; set; }

    [OutputIgnore]
    public string PasswordHash { get; set; }

    public override string ToString() => $"<TuneUser {Id} {Username} {Role}>";
}
