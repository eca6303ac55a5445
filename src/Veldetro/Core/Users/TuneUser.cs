using IZ.Core.Auth;
using IZ.Core.Data;

namespace Veldetro.Core.Users;

/// <summary>A user of the app; a context signed in as the user acts with this identity.</summary>
public class TuneUser : ModelId, IZIdentity
{
    public ZUserRole Role { get; set; }
}
