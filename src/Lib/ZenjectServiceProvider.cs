/*
 * Resolves app services from two sources. A few app-owned types are answered directly, and most
 * others go to the current Zenject container. Types whose full name contains "Microsoft", types in
 * MicrosoftTypes, and anything Zenject fails on go to a Microsoft DI provider built in
 * BindServices; before that, such lookups throw. The container is fetched on each call, so it
 * moves from the project container to the scene container once the scene is installed.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Fragments;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability.Analytics;
using IZ.P2P.Packets;
using Lib.GraphQl;
using Lib.Users;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using StrawberryShake;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Synths;
using Veldetro.Midi.Synth;
using Veldetro.Midi.Synth.Sfizz;
using Zenject;
using Context = Zenject.Context;

namespace Lib
{
    /// <summary>
    /// Implements IServiceProvider using Zenject & Injected microsoft DI.
    /// Zenject goes first, later services go to Microsoft collection.
    /// </summary>
    public class ZenjectServiceProvider : IServiceProvider
    {
	    /// <summary>
	    /// Null until BindServices builds it.
	    /// </summary>
	    private IServiceProvider _provider;

	    private DiContainer Container => TuneUnityApp.Singleton.DiContainer;

	    internal ZenjectServiceProvider() {}

	    #region Microsoft

	    // Necessary but cooties
	    private static readonly List<Type> MicrosoftTypes = new List<Type>
	    {
		    typeof(IZDataRepository),
		    typeof(ITuneQuery),
		    typeof(IServerConnection),
		    typeof(IHttpConnection),
		    typeof(IOperationStore),
		    typeof(IStoredUserSession),
		    typeof(TuneStoredUserSession),
		    typeof(TunePrefs),
		    typeof(TuneUnityPrefs),
		    typeof(TuneClientCache),
		    typeof(TuneUnityClientCache),
		    typeof(IResultPatcher<System.Text.Json.JsonDocument>),
		    typeof(IFragmentProvider),
		    typeof(IZAnalytics),
		    typeof(IZAppSettings),
		    typeof(IApiRequestFactory),
		    typeof(IZPacketSerializer),
		    typeof(TuneClientAppSettings),
		    typeof(IZ.Core.Navigation.Sitemap),
		    typeof(TuneSitemap),
		    typeof(SynthManager),
		    typeof(SfizzSynthEngine)
	    };
	    #endregion

	    /// <summary>
	    /// A second call replaces the earlier provider; the built provider is also returned.
	    /// </summary>
	    public IServiceProvider BindServices(IServiceCollection fromCollection)
	    {
		    return _provider = fromCollection.BuildServiceProvider();
	    }

		public object GetService(Type serviceType)
		{
			// Circular refs leading to boots in the face
			if(serviceType == typeof(IServiceProvider))
				return this;

			// Scope creation is answered by the TuneUnity context itself.
			if(serviceType == typeof(IServiceScopeFactory))
				return TuneUnity.Singleton;

			// Synth definitions come from the current user state's cache, read anew on each call.
			if (serviceType == typeof(IDefineSynths))
				return TuneUnity.Singleton.Me.SynthDefCache;

			if (serviceType == typeof(IProvideRootContext))
				return TuneUnityApp.Singleton;

			// Both navigator types map to the single navigator owned by TuneUnity.
			if (serviceType == typeof(TuneUnityNavigator) || serviceType == typeof(TuneClientNavigator))
				return TuneUnity.Singleton.Navigator;

			//Ugly discretionary check on microsoft types that shouldn't go to Zenject
			if(serviceType.FullName?.Contains("Microsoft") != true && !MicrosoftTypes.Contains(serviceType))
			{
				// A type from Microsoft.Extensions.Logging, for example, skips this block. A
				// Zenject failure is logged as a warning and falls through to the Microsoft
				// provider.
				try
				{
					return Container.Resolve(serviceType);
				}
				catch (Exception e)
				{
					Log.Warning(e, "[DI] Zenject {type} falling back on Microsoft.DI", serviceType.Name);
					//Service not found in Zenject -- try Microsoft DI
				}
			}

			// Only reachable before BindServices, which TuneUnity's constructor calls.
			if (_provider == null)
			{
				throw new ArgumentException(serviceType.Name + " not found in Zenject, and provider is not ready!");
			}

			try
			{
				// Microsoft DI returns null for an unregistered type rather than throwing, so only
				// a failure while constructing a service reaches the catch. There it is logged and
				// rethrown as an ArgumentException wrapping the cause.
				return _provider.GetService(serviceType);
			}
			catch(Exception e)
			{
				Log.Error(e, "[DI] Microsoft also failed for {type}", serviceType.Name);
				throw new ArgumentException(serviceType.Name, e);
			}
		}
	}
}
