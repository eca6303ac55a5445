/*
 * Registers the services a Tune client needs on an IServiceCollection and returns that same
 * collection for chaining.
 */
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using IZ.Core.Auth;
using IZ.Client.GoogleAnalytics;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Jams;
using Veldetro.Core.Songs;
using Veldetro.Xml.MusicXml;

namespace Veldetro.Client
{
   public static class TuneClientExtensions
   {
      /// <summary>
      /// TNav is registered as a transient of its own type and also placed behind
      /// TuneClientNavigator, so consumers asking for the base navigator get TNav. The app and an
      /// optional pre-built root context go to AddZApp, with singleton left null when none is
      /// given. Settings are registered as the instance already held by zApp.
      /// </summary>
      public static IServiceCollection AddTuneClient<TApp, TRoot, TNav>(this IServiceCollection collection,
                                                                        TApp                    zApp,
                                                                        TRoot                   singleton = null)
         where TApp : TuneClientApp
         where TRoot : TuneClientContext
         where TNav : TuneClientNavigator
      {
         return collection
               .AddSingletons<IStoredUserSession, TuneStoredUserSession>()
               .AddSingleton<IZAppSettings>(zApp.Settings)
               .AddTransient<TNav>()
               .AddSingletons<TuneClientNavigator, TNav>()
               .AddZApp<TApp, TRoot>(zApp, singleton)
               .AddSingletons<Sitemap, TuneSitemap>()
               .AddSingletons<IZAnalytics, ZGoogleAnalytics>()
               .AddSingleton<IScoreProcessor, MusicXmlScoreProcessor>()
               .AddSingleton<IJamMessageDispatcher, JamMessageDispatcher>();
      }
   }
}
