using IZ.Core.Data;

namespace Veldetro.Core.Users.Instruments;

/// <summary>An instrument a user plays on.</summary>
public class UserInstrument : ModelId
{
    public string UserId { get; set; }
}
