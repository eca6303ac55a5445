// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: the context every
// part of the program is handed. Only Log and App must be given; the rest defaults to the app's.
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Observability.Analytics;

namespace IZ.Core.Contexts;

public interface IZContext : IHaveLogger
{
    ZApp App { get; }

    /// <summary>Who is acting; a context without a signed-in identity acts as a visitor.</summary>
    IZIdentity CurrentIdentity => ZVisitorIdentity.Anonymous;

    IServiceProvider Services => App.Services;

    /// <summary>Where the program's events are reported, when the app has such a service.</summary>
    IZAnalytics Analytics => Services?.GetService(typeof(IZAnalytics)) as IZAnalytics;

    /// <summary>The app's model store.</summary>
    ZDataStore Data => App.Data;

    /// <summary>The context at the top (the client's, on a device): this one if it is a root,
    /// else the one the app names, else the app.</summary>
    IZContext Root => this as IZRootContext ?? (App as IProvideRootContext)?.GetRootContext(Services) ?? (IZContext)App;
}

/// <summary>A context at the top of its app, such as the client context of a device.</summary>
public interface IZRootContext : IZContext { }

/// <summary>An app that names its root context.</summary>
public interface IProvideRootContext
{
    IZRootContext GetRootContext(IServiceProvider sp);
}
