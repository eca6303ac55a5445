using IZ.Core.Data;

namespace Veldetro.Core.Jams.Data;

public enum JamMemberState
{
    Host,
    GuestConnected,
    GuestDisconnected,
}

/// <summary>
/// A player in a jam: the user (and the name they go by), their state and the connection options
/// peers reach them by.
/// </summary>
public class JamMember : ModelId
{
    public string UserId { get; set; }
    public string Username { get; set; }
    public JamMemberState MemberState { get; set; }
    public ushort? Ping { get; set; }
    public string[] ConnectionOptions { get; set; }

    public void SetDisconnected()
    {
        MemberState = JamMemberState.GuestDisconnected;
        Ping = null;
    }

    public override string ToString() => $"<JamMember {Id} {UserId} {MemberState}>";
}
