/*
 * Exposes the jam-session write operations, each limited to the VirtualUser policy and wrapped in
 * Result along with its arguments. Creating and joining pass the caller's tune session to
 * JamSession. The other operations load a session by key and change member state, links or close
 * times. They then send a typed message through IJamMessageDispatcher and return the session. Each
 * message is sent only after the change has been made on the loaded objects, so the message
 * references the updated member and session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Auth;
using IZ.Core.Identity;
using NUlid;
using Serilog.Events;
using Veldetro.Core.Auth.Identities;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Users;
using Veldetro.Core.Songs.Scores;
using static IZ.Core.Contexts.ZContexts;

namespace Veldetro.Core.Jams;

public class JamMutation : ZMutationBase
{
    public JamMutation(IZContext context) : base(context) {}
        
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<JamSession> CreateJamSession(string type, Installation install, List<string> connectionOptions)
    {
        return Result(nameof(CreateJamSession), plan =>
        {
            return JamSession.Create(type, Context.CurrentIdentity.GetTuneSession() , install, connectionOptions.ToArray());
        }, type, install, connectionOptions);
    }

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<JoinedJamSession> JoinJamSession(string key, Installation install, List<string> connectionOptions)
    {
        return Result(nameof(JoinJamSession), plan =>
        {
            return JamSession.Join(key, Context.CurrentIdentity.GetTuneSession(), install, connectionOptions.ToArray());
        }, key, install, connectionOptions);
    }

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<JamSession> UpdateJamSessionMember(string key, string memberId, JamMemberState state, int ping)
    {
        return Result(nameof(UpdateJamSessionMember), async plan =>
        {
            JamSession session = await Context.QueryFor<JamSession>().LoadAsGuest(key, true);
            // An unknown memberId stops the update with ArgumentException before anything is
            // changed.
            JamMember member = session.Members.FirstOrDefault(s => s.Id == memberId) ?? throw new ArgumentException("Missing member '" + memberId + "'");
            TuneUser user = Context.CurrentIdentity.GetTuneUser();
            // The caller may update a member only if the caller is that member's own user or the
            // session host's user.
            if (member.UserId != user.Id && session.Host.UserId != user.Id)
                throw new ArgumentException("Member " + memberId + " is not represented by user " + user.Id);
            
            member.MemberState = state;
            // Ping is clamped into the ushort range, and a negative ping clears it to null. For
            // example, 70000 becomes 65535, 120 stays 120, and -1 becomes null.
            member.Ping = ping >= 0 ? (ushort?)(ping > ushort.MaxValue ? ushort.MaxValue : ping) : null;

            await GetRequiredService<IJamMessageDispatcher>(Context).DispatchMessageType(session, member, JamMessageType.Update);
            return session;
        }, key, memberId, state, ping);
    }
    
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<JamSession> UpdateJamSessionMemberLink(string key, string currentMemberId, string otherMemberId, int ping)
    {
        return Result(nameof(UpdateJamSessionMemberLink), async plan =>
        {
            TuneUser user = Context.CurrentIdentity.GetTuneUser();
            JamSession session = await Context.QueryFor<JamSession>().LoadAsGuest(key, true);
            
            // Unlike UpdateJamSessionMember, only the member's own user may report its links; the
            // host gets no exception here.
            JamMember fromMember = session.Members.FirstOrDefault(m => m.Id == currentMemberId) ?? throw new ArgumentException("Member " + currentMemberId + " is not a member of session " + key);
            if (fromMember.UserId != user.Id)
                throw new ArgumentException("Member " + currentMemberId + " is not represented by user " + user.Id);
            
            JamMember toMember = session.Members.FirstOrDefault(m => m.Id == otherMemberId) ?? throw new ArgumentException("Member " + otherMemberId + " is not a member of session " + key);
            
            // Links are directional: a link from A to B is a different record from a link from B
            // to A.
            JamMemberLink? link = session.Links.FirstOrDefault(l => l.FromMemberId == fromMember.Id && l.ToMemberId == toMember.Id);
            if (link == null)
            {
                // The new link is created as a child of the session and added to Links, so a
                // repeat call for the same pair finds it and reuses it.
                link = session.CreateChildModelId<JamMemberLink>();
                link.FromMemberId = fromMember.Id;
                link.FromMember = fromMember;
                link.ToMemberId = toMember.Id;
                link.ToMember = toMember;
                link.SessionId = session.Id;
                link.Session = session;
                
                session.Links.Add(link);
            }

            // A negative ping leaves the link's existing ping unchanged, unlike member ping, which
            // is cleared. A value of 80000 is stored as 65535.
            if(ping >= 0)
                link.Ping = ping > ushort.MaxValue ? ushort.MaxValue : (ushort)ping;

            // The Link message names the reporting member, not the target member.
            await GetRequiredService<IJamMessageDispatcher>(Context).DispatchMessageType(session, fromMember!, JamMessageType.Link);
            return session;
        }, key, currentMemberId, otherMemberId, ping);
    }

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<JamSession> CloseJamSession(string key)
    {
        return Result(nameof(CloseJamSession), async plan =>
        {
            JamSession session = await Context.QueryFor<JamSession>().LoadAsHost(key);
            // ClosedAt is stamped before the guests are disconnected and before the Close message
            // is sent in the host's name.
            session.ClosedAt = ZEnv.Now;
            
            foreach (JamMember guest in session.Guests)
                guest.SetDisconnected();

            await GetRequiredService<IJamMessageDispatcher>(Context).DispatchMessageType(session, session.Host, JamMessageType.Close);
            return session;
        }, key);
    }

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<JamSession> LeaveJamSession(string key)
    {
        return Result(nameof(LeaveJamSession), async plan =>
        {
            TuneUser user = Context.CurrentIdentity.GetTuneUser();
            JamSession session = await Context.QueryFor<JamSession>().LoadAsGuest(key);
            
            // Only Guests are searched for the caller's user, so a user without a guest member
            // gets ArgumentException.
            JamMember guest = session.Guests.FirstOrDefault(m => m.UserId == user.Id) ?? throw new ArgumentException("User " + user.Id + " is not a guest of session " + key);
            guest.SetDisconnected();

            await GetRequiredService<IJamMessageDispatcher>(Context).DispatchMessageType(session, guest, JamMessageType.Update);
            return session;
        }, key);
    }
}
