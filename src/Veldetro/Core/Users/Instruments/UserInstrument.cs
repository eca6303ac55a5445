using IZ.Core.Data;

namespace Veldetro.Core.Users.Instruments;

/// <summary>An instrument a user plays on; the name the user gave it, if any.</summary>
public class UserInstrument : ModelId
{
    public string UserId { get; set; }
    public string DisplayName { get; set; }
}
