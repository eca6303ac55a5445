/*
 * Defines how jam events become stored messages: an implementer builds and sends a message for a
 * context and session key and lets a callback fill it in, while DispatchMessageType fills in the
 * type, member and session.
 */
using System;
using System.Threading.Tasks;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;

namespace Veldetro.Core.Jams;

public interface IJamMessageDispatcher
{
    Task<JamMessage> DispatchMessage(IZ.Core.Contexts.IZContext context, string key, Func<JamMessage, Task> configure);
    Task<JamMessage> DispatchMessageType(JamSession session, JamMember member, JamMessageType type)
    {
        return DispatchMessage(member.Context, session.Key, msg =>
        {
            msg.Type = type;
            
            msg.MemberId = member.Id;
            msg.Member = member;
            
            msg.SessionId = session.Id;
            msg.Session = session;

            return Task.CompletedTask;
        });
    }
}
