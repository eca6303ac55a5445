using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Jams.Data;

/// <summary>
/// A jam: players joined under a short key.
/// </summary>
public class JamSession : ModelId, ICreatedAt
{
    private const string KeyChars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

    public string Key { get; set; }
    public DateTime CreatedAt { get; set; }
    public string Type { get; set; }
    public DateTime? ClosedAt { get; set; }
    public List<JamMember> Members { get; set; } = new();
    public List<JamMemberLink> Links { get; set; } = new();

    public JamMember Host => Members.First(m => m.MemberState == JamMemberState.Host);
    public IEnumerable<JamMember> Guests => Members.Where(m => m.MemberState != JamMemberState.Host);

    /// <summary>
    /// A new open jam under a key no open jam uses, hosted by the session's user.
    /// </summary>
    public static async Task<JamSession> Create(string type, TuneSession userSession, Installation install, string[] connectionOptions)
    {
        var context = userSession.Context;
        var session = context.CreateModelId<JamSession>();
        session.Type = type;
        do session.Key = new string(Random.Shared.GetItems(KeyChars.ToCharArray(), 6));
        while (context.QueryFor<JamSession>(s => s.Key == session.Key && s.ClosedAt == null).Any());
        session.AddMember(userSession, JamMemberState.Host, connectionOptions);
        await context.Data.AddAsync(session);
        return session;
    }

    /// <summary>
    /// Joins the open jam under the key as a guest (again, for a user who was one before) and
    /// tells its subscribers.
    /// </summary>
    public static async Task<JoinedJamSession> Join(string key, TuneSession userSession, Installation install, string[] connectionOptions)
    {
        var session = await userSession.Context.QueryFor<JamSession>().LoadOpen(key);
        var member = session.Guests.FirstOrDefault(m => m.UserId == userSession.UserId);
        if (member == null)
            member = session.AddMember(userSession, JamMemberState.GuestConnected, connectionOptions);
        member.MemberState = JamMemberState.GuestConnected;
        member.ConnectionOptions = connectionOptions;
        await ZContexts.GetRequiredService<IJamMessageDispatcher>(userSession.Context).DispatchMessageType(session, member, JamMessageType.Join);
        return new JoinedJamSession { Session = session, Member = member };
    }

    private JamMember AddMember(TuneSession userSession, JamMemberState state, string[] connectionOptions)
    {
        var member = CreateChildModelId<JamMember>();
        member.UserId = userSession.UserId;
        member.Username = userSession.User?.Username;
        member.MemberState = state;
        member.ConnectionOptions = connectionOptions;
        Members.Add(member);
        return member;
    }
}

public static class JamSessions
{
    /// <summary>
    /// The open jam under the key, for a caller who is one of its guests or, when allowed, its host.
    /// </summary>
    public static async Task<JamSession> LoadAsGuest(this IZQueryable<JamSession> query, string key, bool orHost = false)
    {
        var session = await query.LoadOpen(key);
        var userId = query.Context.CurrentIdentity.GetTuneUser().Id;
        if (!session.Members.Any(m => m.UserId == userId && (orHost || m.MemberState != JamMemberState.Host)))
            throw new UnauthorizedAccessException("User " + userId + " is not a guest of session " + key);
        return session;
    }

    /// <summary>
    /// The open jam under the key, for a caller who hosts it.
    /// </summary>
    public static async Task<JamSession> LoadAsHost(this IZQueryable<JamSession> query, string key)
    {
        var session = await query.LoadOpen(key);
        var userId = query.Context.CurrentIdentity.GetTuneUser().Id;
        if (session.Host.UserId != userId)
            throw new UnauthorizedAccessException("User " + userId + " is not the host of session " + key);
        return session;
    }

    internal static Task<JamSession> LoadOpen(this IZQueryable<JamSession> query, string key) =>
        query.Filter(s => s.Key == key && s.ClosedAt == null).LoadDataModelAsync("No open jam session " + key);
}
