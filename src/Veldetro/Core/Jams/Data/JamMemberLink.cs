using IZ.Core.Data;

namespace Veldetro.Core.Jams.Data;

/// <summary>
/// The ping one member measured to another.
/// </summary>
public class JamMemberLink : ModelId
{
    public string SessionId { get; set; }
    public JamSession Session { get; set; }
    public string FromMemberId { get; set; }
    public JamMember FromMember { get; set; }
    public string ToMemberId { get; set; }
    public JamMember ToMember { get; set; }
    public ushort? Ping { get; set; }
}
