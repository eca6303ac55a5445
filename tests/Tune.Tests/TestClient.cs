/*
 * Builds a TuneClientContext through the same AddTuneClient registration the app uses, with a
 * navigator that only records pages and toasts kept in a list. Create ties app and client
 * together: the app gets a lambda returning the client's provider, which exists only once the
 * constructor has built it.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;

namespace Tune.Tests;

/// <summary>A client built as the app builds its own (AddTuneClient), with a navigator that only
/// records the page it opens and toasts kept in a list; preferences go to the given folder.</summary>
public class TestClient : TuneClientContext<TuneUserStateManager>
{
    private readonly IServiceProvider _provider;
    public List<string> Toasts { get; } = new();
    public TestApp TestApp { get; }

    private TestClient(TestApp app) : base(app, null)
    {
        TestApp = app;
        // AddTuneClient is given this instance, so the client services it registers are built
        // around this test client.
        _provider = new ServiceCollection()
            .AddSingleton<TunePrefs>()
            .AddTuneClient<TestApp, TestClient, TestNavigator>(app, this)
            .BuildServiceProvider();
    }

    public static TestClient Create(string dataDir)
    {
        TestClient client = null;
        // The lambda captures the variable, not its value, so it yields null until the constructor
        // returns and the client is assigned.
        client = new TestClient(new TestApp(dataDir, () => client?.ServiceProvider));
        return client;
    }

    public override IServiceProvider ServiceProvider => _provider;
    /// <summary>
    /// TunePrefs is a singleton in this provider, so every read of Preferences sees the same stored
    /// values.
    /// </summary>
    public override TunePrefs Preferences => this.GetRequiredService<TunePrefs>();
    public override TuneClientNavigator ClientNavigator => this.GetRequiredService<TuneClientNavigator>();
    public TuneSitemap Sitemap => this.GetRequiredService<TuneSitemap>();

    protected override TuneUserStateManager CreateUserState(IZUser user) => new(this, user);
    protected override void ShowToast(string message, ZEventLevel level = ZEventLevel.Information) => Toasts.Add(message);
}

public class TestApp(string dataDir, Func<IServiceProvider> services)
    : TuneClientApp("Tune", "tune.test", _ => new TuneClientAppSettings { Storage = new ApplicationStorage { DataDir = dataDir } }, services);

public class TestNavigator(IZContext context, TuneSitemap sitemap) : TuneClientNavigator(context, sitemap)
{
    /// <summary>
    /// Records the link as the current page instead of navigating, which the tests then read back.
    /// </summary>
    public override void OpenDeepLink(TuneDeepLink deepLink) => SetCurrentPage(deepLink, null);
}
