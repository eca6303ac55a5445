using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Jams.Data;
using UnityEngine.UIElements;

namespace Pages.Jams
{
    /// <summary>
    /// Hosts or joins a jam session through the server, follows its messages while in it, and shows
    /// its key and members; leaving closes (host) or leaves (guest) it.
    /// </summary>
    public class JamSessionController : TuneUiController, IGraphQLWebSocketDelegate<JamMessage>
    {
        public readonly JamSessionApi Api;
        private readonly VisualElement _lobby;
        private readonly VisualElement _session;
        private readonly Label _keyLbl;
        private readonly TextField _codeField;
        private IGraphQlWebSocket<JamMessage> _socket;

        /// <summary>Offset added to the local ports a peer-to-peer link listens on.</summary>
        public int PortOffset { get; set; }

        /// <summary>The members list while in a session; null otherwise.</summary>
        public JamMembersController ActiveJamController { get; private set; }

        public JamSessionController(IZContext context, VisualElement root) : base(context, root)
        {
            Api = new JamSessionApi(this);
            _lobby = Q("lobby");
            _session = Q("session");
            _keyLbl = Q<Label>("keyLbl");
            _codeField = Q<TextField>("codeField");
            AddButtonCallback(Q<Button>("hostBtn"), () => Tune.Navigator.OpenDeepLink(Veldetro.Core.Sitemap.TuneDeepLink.FromPath(Context, "jam/host")));
            AddButtonCallback(Q<Button>("joinBtn"), () => Tune.Navigator.OpenDeepLink(Veldetro.Core.Sitemap.TuneDeepLink.FromPath(Context, "jam/join/" + _codeField.value)));
            AddButtonCallback(Q<Button>("leaveBtn"), () => Leave().Forget());
        }

        /// <summary>
        /// "host" makes a new session; "join" enters the one with the code. A session already open is
        /// left first, one of a user signed out since is only forgotten; a refusal (e.g. no session
        /// with that code) shows as an error toast.
        /// </summary>
        public async UniTask Open(string verb, string code)
        {
            if (Api.Self != null && Api.Self.UserId != Tune.CurrentUserId()) OnQuitSession(true);
            if (verb is not ("host" or "join")) return;
            try
            {
                if (Api.Session != null) await Api.Disconnect(true);
                var session = verb == "host" ? await Api.CreateSession(new List<string>()) : await Api.JoinSession(code, new List<string>());
                ActiveJamController = AddController(new JamMembersController(this, Q("members")));
                _socket = await Api.SubscribeToSession(session.Key, this);
            }
            catch (System.Exception e)
            {
                OnApiException(e);
            }
            RenderData();
        }

        private async UniTask Leave()
        {
            try
            {
                await Api.Disconnect(true);
            }
            catch (System.Exception e)
            {
                OnApiException(e);
            }
        }

        public async Task OnMessage(JamMessage message)
        {
            if (Api.Session == null) return;
            await Api.UpdateSession(await Api.LoadSessionByKey(Api.Session.Key));
            RenderData();
        }

        public void OnQuitSession(bool intentional)
        {
            _socket?.Dispose();
            _socket = null;
            ActiveJamController = RemoveController(ActiveJamController);
            Api.Reset();
            if (!intentional) Tune.AppFlow.Toasts.ShowWarning("Jam", "The jam session ended.");
            RenderData();
        }

        public override void RenderData()
        {
            base.RenderData();
            _lobby.SetDisplayVisible(Api.Session == null);
            _session.SetDisplayVisible(Api.Session != null);
            _keyLbl.text = Api.Session?.Key;
        }

        public override void Dispose()
        {
            _socket?.Dispose();
            Api.Dispose();
            base.Dispose();
        }
    }

    /// <summary>
    /// One line a member of the session, told as members join and leave.
    /// </summary>
    public class JamMembersController : TuneUiController
    {
        private readonly JamSessionController _jam;

        public JamMembersController(JamSessionController jam, VisualElement root) : base(jam.Context, root) => _jam = jam;

        public Task OnMemberJoined(JamMember member) => RenderAsync();

        public Task OnMemberLeft(JamMember member) => RenderAsync();

        private Task RenderAsync()
        {
            RenderData();
            return Task.CompletedTask;
        }

        public override void RenderData()
        {
            Root.RemoveAllChildren();
            foreach (var member in _jam.Api.ActiveMembers)
                Root.Add(new Label { text = $"{member.Username} ({member.MemberState})" + (member.Id == _jam.Api.Self?.Id ? " (you)" : "") });
        }
    }
}
