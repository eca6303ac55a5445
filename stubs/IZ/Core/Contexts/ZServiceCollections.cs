// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: registering an app,
// its root context and its services with Microsoft's dependency injection.
using Microsoft.Extensions.DependencyInjection;

namespace IZ.Core.Contexts;

public static class ZServiceCollections
{
    /// <summary>One instance of TImpl, given both as itself and as TService.</summary>
    public static IServiceCollection AddSingletons<TService, TImpl>(this IServiceCollection services)
        where TService : class where TImpl : class, TService =>
        services.AddSingleton<TImpl>().AddSingleton<TService>(sp => sp.GetRequiredService<TImpl>());

    /// <summary>The app (as itself and as ZApp) and the root context (as itself and as IZContext);
    /// without a root instance one is built from the services.</summary>
    public static IServiceCollection AddZApp<TApp, TRoot>(this IServiceCollection services, TApp app, TRoot root = null)
        where TApp : ZApp where TRoot : class, IZContext
    {
        services.AddSingleton(app).AddSingleton<ZApp>(app);
        if (root == null) services.AddSingleton<TRoot>();
        else services.AddSingleton(root);
        return services.AddSingleton<IZContext>(sp => sp.GetRequiredService<TRoot>());
    }
}
