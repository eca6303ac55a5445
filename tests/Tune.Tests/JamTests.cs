/*
 * Drives jam sessions through the client request layer against an in-process app: users sign up, a
 * host creates a jam, guests join it by its key, and mutations update, leave and close it while a
 * subscription records each change. Refused operations surface as GraphException wrapping the
 * underlying exception, and pings above the 16-bit unsigned range are checked to be held at the
 * maximum.
 */
using IZ.Client.Queries;
using IZ.Client;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Auth;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;
using Xunit;

namespace Tune.Tests;

public class JamTests
{
    /// <summary>
    /// Collects every message pushed by the jam subscription in arrival order, so the test can
    /// compare the whole sequence afterwards.
    /// </summary>
    private class Receiver : IGraphQLWebSocketDelegate<JamMessage>
    {
        public List<JamMessage> Messages { get; } = new();
        public Task OnMessage(JamMessage message) { Messages.Add(message); return Task.CompletedTask; }
    }

    /// <summary>
    /// Each test calls this once, so every test gets its own app with one dispatcher instance for
    /// that app's lifetime.
    /// </summary>
    private static ZApp App() => new(new ServiceCollection().AddSingleton<IJamMessageDispatcher, JamMessageDispatcher>());

    private static Installation Install(IZContext client, string id) => new() { Context = client, ClientId = id };

    /// <summary>
    /// Signs a user up with an email derived from the name and a fixed password, then makes the
    /// returned session the client's current one so later requests from this client act as that
    /// user.
    /// </summary>
    private static async Task<ClientContext> SignUp(ZApp app, string name)
    {
        var client = new ClientContext(app);
        client.SetCurrentUserSession(await client.BeginRequest<AuthMutation>()
            .SignUp(new SignUpArgs { Username = name, Email = name + "@example.com", Password = "pw" }, Install(client, name)).Execute());
        return client;
    }

    /// <summary>
    /// Creates a jam hosted by the signed-in user of the given context; the returned session
    /// carries the key guests use to join.
    /// </summary>
    private static Task<JamSession> Create(ClientContext host) =>
        host.BeginRequest<JamMutation>().CreateJamSession("LnlSession", Install(host, "h"), ["udp://127.0.0.1:9050"]).Execute();

    private static Task<JoinedJamSession> Join(ClientContext guest, string key) =>
        guest.BeginRequest<JamMutation>().JoinJamSession(key, Install(guest, "g"), ["udp://127.0.0.1:9051"]).Execute();

    [Fact]
    public async Task AJamIsJoinedUpdatedLeftAndClosedAndASubscriberHearsEachChange()
    {
        using var app = App();
        var host = await SignUp(app, "hana");
        var guest = await SignUp(app, "gus");
        var jam = await Create(host);
        var heard = new Receiver();
        // Subscribing before the guest joins means the join itself is among the heard messages.
        using var subscription = await host.BeginRequest<JamSubscription>().JamSession(jam.Key, null).Subscribe(heard);

        var joined = await Join(guest, jam.Key);
        await host.BeginRequest<JamMutation>().UpdateJamSessionMember(jam.Key, joined.Member.Id, JamMemberState.GuestConnected, 42).Execute();
        var during = await guest.BeginRequest<JamQuery>().GetJamSession(jam.Key).Execute();
        // Members come back host first; the host has no ping, and the guest carries the 42 set by
        // the host's update.
        Assert.Equal([(JamMemberState.Host, null), (JamMemberState.GuestConnected, (ushort?)42)], during.Members.Select(m => (m.MemberState, m.Ping)));

        await guest.BeginRequest<JamMutation>().LeaveJamSession(jam.Key).Execute();
        await host.BeginRequest<JamMutation>().CloseJamSession(jam.Key).Execute();

        var after = await guest.BeginRequest<JamQuery>().GetJamSession(jam.Key).Execute();
        Assert.NotNull(after.ClosedAt);
        // Leaving marks the guest disconnected rather than removing them, and after closing both
        // member records are still there.
        Assert.Equal([JamMemberState.Host, JamMemberState.GuestDisconnected], after.Members.Select(m => m.MemberState));
        var guestId = joined.Member.Id;
        // Four messages are heard: the join, the host's update, the guest's leave reported as an
        // update of the guest, and the close tagged with the host member's id.
        Assert.Equal([(JamMessageType.Join, guestId), (JamMessageType.Update, guestId), (JamMessageType.Update, guestId), (JamMessageType.Close, after.Host.Id)],
            heard.Messages.Select(m => (m.Type, m.MemberId)));
        Assert.All(heard.Messages, m => Assert.Equal(jam.Id, m.SessionId));
    }

    [Theory]
    [InlineData("guest closes", typeof(UnauthorizedAccessException))]
    [InlineData("host leaves", typeof(UnauthorizedAccessException))]
    [InlineData("stranger updates a member", typeof(UnauthorizedAccessException))]
    [InlineData("guest links from the host", typeof(ArgumentException))]
    [InlineData("guest updates the host", typeof(ArgumentException))]
    [InlineData("guest joins a closed jam", typeof(KeyNotFoundException))]
    public async Task AnOperationOutsideTheCallersPartIsRefused(string what, Type refusal)
    {
        using var app = App();
        var host = await SignUp(app, "hana");
        var guest = await SignUp(app, "gus");
        var stranger = await SignUp(app, "sol");
        var jam = await Create(host);
        var member = (await Join(guest, jam.Key)).Member;

        // Each case runs one operation outside the caller's role; the last case first closes the
        // jam as host, then has the guest join again.
        Func<Task> act = what switch
        {
            "guest closes" => () => guest.BeginRequest<JamMutation>().CloseJamSession(jam.Key).Execute(),
            "host leaves" => () => host.BeginRequest<JamMutation>().LeaveJamSession(jam.Key).Execute(),
            "stranger updates a member" => () => stranger.BeginRequest<JamMutation>().UpdateJamSessionMember(jam.Key, member.Id, JamMemberState.GuestDisconnected, -1).Execute(),
            "guest updates the host" => () => guest.BeginRequest<JamMutation>().UpdateJamSessionMember(jam.Key, jam.Host.Id, JamMemberState.GuestDisconnected, -1).Execute(),
            "guest links from the host" => () => guest.BeginRequest<JamMutation>().UpdateJamSessionMemberLink(jam.Key, jam.Host.Id, member.Id, 10).Execute(),
            _ => async () =>
            {
                await host.BeginRequest<JamMutation>().CloseJamSession(jam.Key).Execute();
                await Join(guest, jam.Key);
            },
        };

        // The request layer wraps the refusal, so the expected type is checked on the inner
        // exception.
        Assert.IsType(refusal, (await Assert.ThrowsAsync<GraphException>(act)).InnerException);
    }

    [Theory]
    [InlineData("member")]
    [InlineData("link")]
    public async Task APingOverTheMaximumIsHeldAtTheMaximum(string what)
    {
        using var app = App();
        var host = await SignUp(app, "hana");
        var guest = await SignUp(app, "gus");
        var jam = await Create(host);
        var member = (await Join(guest, jam.Key)).Member;

        // 70000 is above ushort.MaxValue (65535); the host sets the guest's member ping, or the
        // guest sets its own link to the host.
        var session = what == "member"
            ? await host.BeginRequest<JamMutation>().UpdateJamSessionMember(jam.Key, member.Id, JamMemberState.GuestConnected, 70000).Execute()
            : await guest.BeginRequest<JamMutation>().UpdateJamSessionMemberLink(jam.Key, member.Id, jam.Host.Id, 70000).Execute();

        // Only one link exists after the guest's update, so Links.Single() is the one just
        // written.
        Assert.Equal(ushort.MaxValue, what == "member" ? session.Members.Single(m => m.Id == member.Id).Ping : session.Links.Single().Ping);
    }
}
