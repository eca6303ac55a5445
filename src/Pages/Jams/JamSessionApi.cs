/*
 * Keeps the client's view of one jam session in step with the server's GraphQL mutation results.
 * Joining or creating a session sets Self and IsHost, and each returned session snapshot then
 * passes through UpdateSession. UpdateSession refreshes Self, replays every member through
 * UpdateMember and records the links that start at Self. UpdateMember keeps all members in Members
 * and the non-disconnected others in ActiveOtherMembers, telling the controller's active jam
 * controller when a member enters or leaves that set. Stored link pings feed the ping and
 * audio-delay lookups.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Anchors;
using IZ.Core.Api;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using IZ.P2P.Shared;
using Lib;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Pages.Jams
{
    public class JamSessionApi : LogicBase, IZP2PSessionApi<JamSession, JamMessage, JamMember>
    {
        private readonly JamSessionController _controller;

        public JamSessionApi(JamSessionController controller) : base(controller.Context)
        {
            _controller = controller;
        }

        public JamSession Session { get; private set; }
        public JamMember Self { get; private set; }
        public Dictionary<string, JamMember> Members { get; } = new();
        /// <summary>
        /// Holds only links whose FromMemberId is Self, keyed by ToMemberId; entries missing from a
        /// later snapshot stay until Reset.
        /// </summary>
        private readonly Dictionary<string, JamMemberLink> _links = new();

        /// <summary>
        /// Every member except Self whose state is not GuestDisconnected; adding to or removing
        /// from it fires the joined and left callbacks.
        /// </summary>
        public readonly Dictionary<string, JamMember> ActiveOtherMembers = new();
        /// <summary>
        /// Unlike ActiveOtherMembers this includes Self, and the list is rebuilt on every access.
        /// </summary>
        public List<JamMember> ActiveMembers => Members.Values.Where(m => m.MemberState != JamMemberState.GuestDisconnected).ToList();

        public int PortOffset => _controller.PortOffset;

        public TuneUnity Tune => _controller.Tune;
        
        public bool IsHost { get; private set; }
        /// <summary>
        /// Null when there is no session or it has no links; a link with no ping counts as 0, and
        /// links between any two members are compared, not just Self's.
        /// </summary>
        public ushort? HighestPing => Session?.Links.Any() != true ? null : Session.Links.Select(l => l.Ping!.GetValueOrDefault()).Max();

        public async Task UpdateMember(JamMember member)
        {
            // Stored before the Self check, so Self has an entry in Members but never in
            // ActiveOtherMembers.
            Members[member.Id] = member;
            if (member.Id == Self?.Id)
                return;

            if (member.MemberState == JamMemberState.GuestDisconnected)
            {
                // Remove returns false when the member was already absent, so OnMemberLeft fires
                // once per departure even if later snapshots repeat the disconnected state.
                if (ActiveOtherMembers.Remove(member.Id))
                    if (_controller.ActiveJamController is not null)
                        await _controller.ActiveJamController.OnMemberLeft(member);
            }
            else
            {
                // Read before the overwrite, so a refreshed snapshot of an already active member
                // replaces its data without firing OnMemberJoined again.
                var newMemberJoined = !ActiveOtherMembers.ContainsKey(member.Id);
                ActiveOtherMembers[member.Id] = member;
                if (newMemberJoined)
                    if (_controller.ActiveJamController is not null)
                        await _controller.ActiveJamController.OnMemberJoined(member);
            }
        }

        public async Task<JamSession> UpdateSession(JamSession session)
        {
            Session = session;
            // Until Join or Create sets Self, the snapshot is stored but no members or links are
            // processed.
            if (Self == null)
                return session;
            
            var self = session.Members.FirstOrDefault(m => m.Id == Self.Id);
            // When Self is missing from the snapshot, the old Self is kept and members and links
            // are still processed against its Id.
            if (self == null)
                ZContexts.Warning(Log, "[JAM] session did not contain member {id} among {members}", Self.Id, session.Members.Select(m => $"{m.Id} ({m.UserId})"));
            else
                Self = self;
            
            foreach(var m in session.Members)
                await UpdateMember(m);
            
            foreach (var l in session.Links)
                if (l.FromMemberId == Self.Id)
                    _links[l.ToMemberId] = l;

            return session;
        }

        public async Task<JamSession> JoinSession(string key, List<string> connectionStrings)
        {
            IsHost = false;
            var result = await ZContexts
                .BeginRequest<JamMutation>(Context)
                .JoinJamSession(key, Tune.Install, connectionStrings)
                .Execute();
            // Self must be set before UpdateSession, which otherwise returns without processing
            // members.
            Self = result.Member;
            ZContexts.Information(Log, "[JAM] joined as member {member}", Self);
            return await UpdateSession(result.Session);
        }

        public async Task<JamSession> CreateSession(List<string> connectionStrings)
        {
            IsHost = true;
            var result = await ZContexts
                .BeginRequest<JamMutation>(Context)
                .CreateJamSession("LnlSession", Tune.Install, connectionStrings)
                .Execute();
            Self = result.Host;
            return await UpdateSession(result);
        }

        public ushort? GetMemberPing(string toMemberId)
        {
            // A member's ping to itself is 0, with no link lookup.
            if (toMemberId == Self?.Id)
                return 0;
            if (!_links.TryGetValue(toMemberId, out var link))
                return null;

            return link.Ping;
        }

        public ushort? GetMemberAudioDelay(string toMemberId)
        {
            var ping = GetMemberPing(toMemberId);
            if (ping == null)
                return null;
            
            // Example: ping 40, buffer size 20 and update period 10 give (40 + 30) / 2 = 35;
            // integer division drops any half.
            var uncertainty = Tune.Me.Prefs.AudioOutputBufferSize + Tune.Me.Prefs.AudioUpdatePeriod;
            var result = (ping.Value + uncertainty) / 2;
            return (ushort)result;
        }

        /// <summary>
        /// Sends the ping measured from Self to memberId and adopts the returned snapshot; Session
        /// and Self must already be set.
        /// </summary>
        public async Task<JamSession> UpdateMemberLink(string memberId, int ping)
        {
            var previousPing = GetMemberPing(memberId);
            var session = await ZContexts
                .BeginRequest<JamMutation>(Context)
                .UpdateJamSessionMemberLink(Session.Key, Self.Id, memberId, ping)
                .Execute();
            return await UpdateSession(session);
        }

        public Task<JamSession> LoadSessionByKey(string key)
        {
            return ZContexts
                .BeginRequest<JamQuery>(Context)
                .GetJamSession(key)
                .Execute();
        }

        public async Task Disconnect(bool intentional)
        {
            if (Session is null)
                return;
            
            // The host closes the session for everyone, while a guest only leaves it.
            if (IsHost)
            {
                await ZContexts.BeginRequest<JamMutation>(Context)
                    .CloseJamSession(Session.Key)
                    .Execute();
            }
            else
            {
                await ZContexts.BeginRequest<JamMutation>(Context)
                    .LeaveJamSession(Session.Key)
                    .Execute();
            }
            
            // Runs only after the server request completes, so a thrown request skips it.
            _controller.OnQuitSession(intentional);
        }
        
        public async Task ForceGuestState(string memberId, JamMemberState state)
        {
            if (!Members.TryGetValue(memberId, out var guest))
                return;
            
            // The host's state is never overwritten, and an unchanged state returns early so no
            // joined or left callback repeats.
            if (guest.MemberState == JamMemberState.Host || guest.MemberState == state)
                return;
            
            guest.MemberState = state;
            await UpdateMember(guest);
        }

        public async Task<JamSession> UpdateGuest(string memberId, bool connected, ushort? ping)
        {
            var state = connected ? JamMemberState.GuestConnected : JamMemberState.GuestDisconnected;
            // The local state and its callbacks are applied before the server round trip; a null
            // ping is sent as -1.
            await ForceGuestState(memberId, state);
            var session = await ZContexts
                .BeginRequest<JamMutation>(Context)
                .UpdateJamSessionMember(Session.Key, memberId, state, ping ?? -1)
                .Execute();
            return await UpdateSession(session);
        }

        /// <summary>
        /// IsHost is not cleared here; the next Join or Create sets it.
        /// </summary>
        public void Reset()
        {
            Self = null;
            Session = null;
            Members.Clear();
            ActiveOtherMembers.Clear();
            _links.Clear();
        }

        public override void Dispose()
        {
            Reset();
            base.Dispose();
        }

        public Task<IGraphQlWebSocket<JamMessage>> SubscribeToSession(string key, IGraphQLWebSocketDelegate<JamMessage> webSocketDelegate)
        {
            return ZContexts
                .BeginRequest<JamSubscription>(Context)
                .JamSession(key, null)
                .Subscribe(webSocketDelegate);
        }
    }
}
