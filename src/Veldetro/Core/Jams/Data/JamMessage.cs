using IZ.Core.Data;

namespace Veldetro.Core.Jams.Data;

public enum JamMessageType
{
    Join,
    Update,
    Link,
    Close,
}

/// <summary>
/// A change to a jam, sent to the jam's subscribers: what happened, to which member.
/// </summary>
public class JamMessage : ModelId
{
    public JamMessageType Type { get; set; }
    public string SessionId { get; set; }
    public JamSession Session { get; set; }
    public string MemberId { get; set; }
    public JamMember Member { get; set; }
}

/// <summary>
/// The session a user joined and the member they joined as.
/// </summary>
public class JoinedJamSession
{
    public JamSession Session { get; set; }
    public JamMember Member { get; set; }
}
