/*
 * Checks that a jam session lookup by key throws for a client with no identity, and returns the
 * stored session once the client carries an identity whose Role is Ika.
 */
using IZ.Client.Queries;
using IZ.Client;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;
using Xunit;

namespace Tune.Tests;

public class RequestTests
{
    /// <summary>A client signed in as a virtual user (a session without an account).</summary>
    private class VirtualUserClient : ClientContext, IZIdentity
    {
        public ZUserRole Role => ZUserRole.Ika;
        public VirtualUserClient(ZApp app) : base(app) { UpdateUserIdentity(this); }
    }

    [Fact]
    public async Task AnAuthorizedOperationIsRefusedForAVisitor()
    {
        using var app = new ZApp();
        app.Data.Save(new JamSession { Id = "j1", Key = "ABCD" }, IZ.Core.Data.DataState.Created);
        var visitor = new ClientContext(app);

        // The refusal reaches the caller as a GraphException, and the authorization failure is
        // carried as its inner exception.
        var refused = await Assert.ThrowsAsync<GraphException>(() => visitor.BeginRequest<JamQuery>().GetJamSession("ABCD").Execute());
        Assert.IsType<UnauthorizedAccessException>(refused.InnerException);

        var session = await new VirtualUserClient(app).BeginRequest<JamQuery>().GetJamSession("ABCD").Execute();
        Assert.Equal("j1", session.Id);
    }
}
