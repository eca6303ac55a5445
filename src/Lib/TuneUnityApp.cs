/*
 * Owns the process-wide app context. The first read of Singleton builds it, creates the TuneUnity
 * context, sets frame pacing and native audio hooks, and starts an async startup. That startup
 * waits until InstallBindings supplies the scene context object before running TuneUnity.Startup.
 * One static Zenject-backed provider is shared by the base app, TuneUnity and CreateServices.
 * Unity error logs become analytics events, and GraphQL error reasons become warning toasts and
 * deep links.
 */
using System;
using System.IO;
using System.Linq;
using AOT;
using Audio.Wave.Juce;
using Components.Theme;
using Cysharp.Threading.Tasks;
using IZ.Client;
using IZ.Client.Queries;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using IZ.Core.Observability.Logging;
using IZ.Logging.SerilogLogging;
using Lib.Behaviours;
using Lib.GraphQl;
using Lib.Networking.WebSockets;
using Lib.Utils;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Formatting.Json;
using Serilog.Sinks.File;
using Serilog.Sinks.Unity3D;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Api;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Midi;
using Veldetro.Xml;
using UnityEngine;
using Zenject;
using Application = UnityEngine.Device.Application;
using Object = UnityEngine.Object;

#pragma warning disable CS0162

namespace Lib
{
	/// <summary>
	/// Primary game context for the app.
	/// </summary>
	public class TuneUnityApp : TuneClientApp, IProvideRootContext
	{
		private static TuneUnityApp _singleton;
		/// <summary>
		/// Built with the production environment on the first read; because the constructor starts
		/// startup, that first read sets the whole app going.
		/// </summary>
		public static TuneUnityApp Singleton => _singleton ??= new TuneUnityApp(InferEnv(), BuildAppSettings, GetLogBuilder, ZTarget.PublicApp);
		private static ZenjectServiceProvider ZenjectServiceProvider { get; } = new ZenjectServiceProvider();

		private TuneUnity _tuneUnity;
		public TuneUnity TuneUnity => _tuneUnity;
		public GameObject SceneContext { get; private set; }
		public ComponentTheme Theme { get; private set; }
		public DiContainer DiContainer
		{
			get
			{
				// Before InstallBindings sets a scene context, services come from the project-wide
				// container; afterwards, from the container registered for that object's scene.
				if(SceneContext == null)
					return ProjectContext.Instance.Container;

				return ProjectContext.Instance.Container.Resolve<SceneContextRegistry>().GetContainerForScene(SceneContext.scene);
			}
		}

		private TuneUnityApp(ZEnvironment env, Func<IZContext, TuneClientAppSettings> appSettings, Func<ZLogBuilder> logFactory = null, ZTarget? target = null) 
			: base("Chordzy", "chordzy.com", appSettings, () => ZenjectServiceProvider, env, logFactory, target)
		{
			ZContexts.Information(Log, "[GAME] entrypoint {env}", Env);

			// The Blazor bridge fingerprint is preferred; Unity's device identifier is used only
			// when that returns null.
			ClientId = BlazorBridge.GetFingerprint() 
				?? SystemInfo.deviceUniqueIdentifier;

			_tuneUnity = new TuneUnity(this, ZenjectServiceProvider);
			// Vsync is turned off because Unity ignores targetFrameRate while vSyncCount is
			// non-zero on most platforms.
			Application.targetFrameRate = 60;
			QualitySettings.vSyncCount = 0;

			Un4seen.Bass.BassNet.Registration("bass-user@example.com", "YOUR_BASS_REGISTRATION_KEY");

			// JuceLog is a static method marked MonoPInvokeCallback so native code can call it
			// under ahead-of-time compilation.
			JuceAudioBridge.Initialize(JuceLog);

			TuneQueries.SetSocketBuilder(UnityWebSocket.Create);

			Application.logMessageReceivedThreaded += HandleLog;

			// Since our scene has no blocking components, this'll typically be the first async task kicked off.
			// Subsequent startup/init continues from here.
			Startup().Forget();
		}

		private async UniTask Startup()
		{
			ZContexts.Information(Log, "[GAME] begin startup");

			// Blocking wait for Zenject so it can inject main scene contexts
			await UniTask.WaitUntil(() => SceneContext != null);
			// The wait above polls every frame, so this runs only once InstallBindings has set
			// SceneContext.
			await _tuneUnity.Startup();
		}

		private void HandleLog(string logString, string stackTrace, LogType type)
		{
			// Warnings and plain logs are ignored, and asserts are flagged apart from errors and
			// exceptions. Because this is registered on the threaded log event, it may run off the
			// main thread.
			if(type == LogType.Error || type == LogType.Assert || type == LogType.Exception)
			{
				_tuneUnity.Analytics.Exception(logString, type == LogType.Assert);
			}
		}

		public TuneUnity InstallBindings(GameObject sceneContext)
		{
			SceneContext = sceneContext;
			// Theme is null when the scene context object has no ComponentTheme.
			Theme = sceneContext.GetComponent<ComponentTheme>();
			return _tuneUnity;
		}

		public override IServiceProvider CreateServices() => ZenjectServiceProvider;

		public override bool HandleZException(ZException e)
		{
			if (e is GraphException gx)
			{
				// Duplicates are removed and null reasons dropped, so three errors sharing one
				// reason show one warning and open one link.
				var reasons = gx.Errors.Select(gErrors => gErrors.Extensions.Reason)
					.Distinct().Where(reason => reason != null)
					.ToArray();

				foreach (var reason in reasons)
				{
					// Reasons that are not TuneErrorReason names are skipped.
					if (!Enum.TryParse<TuneErrorReason>(reason, out var reasonValue))
						continue;

					// Show a global warning if we have one for this reason
					var warning = TuneErrorReasons.GetWarning(reasonValue, e.Context);

					if (warning != null)
					{
						_tuneUnity.Navigator.AppFlow.Toasts.ShowWarning(warning.Item1, warning.Item2);
					}

					// Open a deep link if we have one for this error/reason pair
					var link = TuneErrorReasons.GetDeepLink(reasonValue, e.Context);

					if (link != null)
					{
						ZContexts.Information(e.Log, "[EX] {reason} -> {dl}", reasonValue, link);
						// The link is opened without awaiting, so handling continues straight on
						// to the next reason.
						_tuneUnity.AppFlow.OpenLink(link).Forget();
					}
				}
			}

			// The base handler runs for every exception, including graph errors handled above, and
			// its result is returned.
			return base.HandleZException(e);
		}

		[MonoPInvokeCallback(typeof(JuceAudioBridge.LogCallbackDelegate))]
		private static void JuceLog(string msg) => ZContexts.Information(Singleton.Log, "[JUCE] {msg}", msg);

		private static ZEnvironment InferEnv()
		{
			return ZEnvironment.Production;
		}

		private static TuneClientAppSettings BuildAppSettings(IZContext context)
		{
			var resource = Resources.Load<TextAsset>("appsettings.game.json");

			var settings = ZJson.DeserializeObject<TuneClientAppSettings>(context, resource.text);
			// Whatever storage the JSON held is replaced by Unity's persistent data and temporary
			// cache paths and the resource-backed asset provider.
			settings.Storage = new ApplicationStorage("Chordzy", Application.persistentDataPath, new UnityAssetProvider(), Application.temporaryCachePath, null);

			return settings;
		}

		private static ZLogBuilder GetLogBuilder() => SerilogZLogBuilder.GetDefault()
			.WithTuneMidiLogging()
			.WithTuneXmlLogging()
			.WriteTo(c => c.Unity3D())
			.WriteTo(c => c.File(new JsonFormatter(), Path.Combine(Application.persistentDataPath, "log.json"), fileSizeLimitBytes: 1024 * 1024 * 1024, rollingInterval: RollingInterval.Day));

		public override void Dispose()
		{
			// TuneUnity is torn down before the log handler is unhooked and the base app disposed.
			_tuneUnity.Dispose();
			Application.logMessageReceivedThreaded -= HandleLog;
			base.Dispose();
		}

		/// <summary>
		/// The same TuneUnity is returned whatever provider is passed.
		/// </summary>
		public IZRootContext GetRootContext(IServiceProvider sp) => _tuneUnity;
	}

}
