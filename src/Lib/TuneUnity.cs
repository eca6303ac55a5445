/*
 * Sets up the Unity client context. Its constructor registers the client, query, MIDI and packet
 * services into the shared Zenject-backed provider. Startup records this device's details, hands
 * them to the base startup, then hooks input and opens the first page. Audio/video, assets,
 * network and navigation are created on first access and joined to the base startup and ready task
 * lists. Logout and session changes push the login state to the Blazor bridge when one is
 * attached, and Dispose skips all teardown once IsShutDown is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AOT;
using Audio;
using Audio.Wave.Juce;
using Cysharp.Threading.Tasks;
using Components.Pausing;
using Components.Theme;
using IZ.Client;
using IZ.Core;
using IZ.Core.Assets;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using IZ.Core.Navigation;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using IZ.Logging.SerilogLogging;
using IZ.P2P.Packets;
using Lib.Behaviours;
using Lib.GraphQl;
using Lib.Networking;
using Lib.Networking.WebSockets;
using Lib.Users;
using Lib.Utils;
using Microsoft.Extensions.DependencyInjection;
using Pages;
using Serilog;
using StrawberryShake;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Api;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Synths;
using Veldetro.Midi;
using Veldetro.Midi.Synth;
using Veldetro.Midi.Synth.Sfizz;
using Veldetro.Xml;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;
using UnityEngine.Networking;
using Zenject;
using Debug = UnityEngine.Debug;
using Device = UnityEngine.Device.Application;
using DeviceType = IZ.Core.Auth.DeviceType;
using InputSystem = UnityEngine.InputSystem.InputSystem;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

#pragma warning disable 162

namespace Lib
{

	public class TuneUnity : TuneClientContext<UnityUserStateManager> 
	{
		/// <summary>
		/// Reports running only while the Unity player is playing and the base context also reports
		/// running.
		/// </summary>
		public override bool IsRunning => Device.isPlaying && base.IsRunning;

		// Navigation & general UI
		public BlazorBridge Blazor { get; set; }

		private global::Audio.AudioVideoManager _audio;
		/// <summary>
		/// Created on first access and reused afterwards; Dispose disposes it only if it was ever
		/// created.
		/// </summary>
		public global::Audio.AudioVideoManager AudioVideo => _audio ??= new global::Audio.AudioVideoManager(this);

		private AssetFactory _assetFactory;
		public AssetFactory Assets => _assetFactory ??= new AssetFactory(this);

		private Lib.Networking.NetworkMonitor _network;
		public Lib.Networking.NetworkMonitor Network => _network ??= new Lib.Networking.NetworkMonitor(this);

		private TuneUnityNavigator _nav;
		/// <summary>
		/// The sitemap and app flow are resolved from services on first access and stay fixed for
		/// this context's lifetime, which is why Sitemap and AppFlow simply read through Navigator.
		/// </summary>
		public TuneUnityNavigator Navigator => _nav ??= new TuneUnityNavigator(this, this.GetRequiredService<TuneSitemap>(), this.GetRequiredService<AppFlow>());
		public override TuneClientNavigator ClientNavigator => Navigator;

		public TuneSitemap Sitemap => Navigator.Sitemap;
		public AppFlow AppFlow => Navigator.AppFlow;
		public static TuneUnity Singleton => TuneUnityApp.Singleton.TuneUnity;

		// Ambient settings/options
		public override IServiceProvider ServiceProvider => (App as TuneUnityApp).CreateServices();
		public override TunePrefs Preferences => Me.Prefs;
		protected override UnityUserStateManager CreateUserState(IZUser user) => new UnityUserStateManager(this, user);
		protected override ZVisitorIdentity GetVisitorIdentity() => new ZVisitorIdentity(Context, TuneUnityApp.Singleton.ClientId);

		public TuneUnity(TuneUnityApp app, ZenjectServiceProvider zsp) : base(app, zsp) 
		{ 
			// The Microsoft provider is built right here. Until it exists, the shared provider
			// throws for any type Zenject cannot resolve. The HTTP connection factory gets its
			// IZContext from that same provider.
			zsp.BindServices(
				new ServiceCollection()
					.AddSingletons<TunePrefs, TuneUnityPrefs>()
					.AddSingletons<TuneClientCache, TuneUnityClientCache>()
					.AddTuneClient<TuneUnityApp, TuneUnity, TuneUnityNavigator>(app, this)
					.AddTuneQueries((sp) => new UnityHttpConnection(sp.GetRequiredService<IZContext>()))
					.AddTuneMidi()
					.AddSingleton<IZPacketSerializer, MessagePacketSerializer>()); 
		}

		/// <summary>
		/// Only Desktop and Handheld get a specific type; Unity's Console and Unknown both map to
		/// Unknown.
		/// </summary>
		private DeviceType GetDeviceType() => SystemInfo.deviceType switch
		{
			UnityEngine.DeviceType.Desktop => DeviceType.Desktop,
			UnityEngine.DeviceType.Handheld => DeviceType.Mobile,
			_ => DeviceType.Unknown
		};

		public async UniTask LoadNewUser()
		{
			// Ensure we didn't lock in some proprietary mode
			Me.Prefs.ClearCache();

			Log.Information("[UNITY] blazor login received");

			// Get the current user's GraphQl session
			await RefreshSession();

			// Opened only after RefreshSession completes, so the account page reads the newly
			// logged-in user's session.
			Navigator.OpenPage<AccountPage, MyAccountPage>();
		}

		/// <summary>
		/// Called when the scene first loads c/o TuneUnityApp
		/// </summary>
		public async UniTask Startup()
		{
			var ver = LoadSemver();
			var sessionNum = Me.Prefs.SessionNumber;

			Log.Information("[GAME] {env} v{version} {app}#{sessionNum} (persistant: {path}).", App.Env, ver, App, sessionNum, Device.persistentDataPath);

			// The stored number is logged as it is, then incremented and saved before the
			// installation is built. A stored 4 is logged as 4, while the installation reports 5.
			Me.Prefs.SessionNumber = sessionNum + 1;
			Me.Prefs.Save();

			// Subscribed before the base startup runs, so session changes raised during it also
			// reach the Blazor bridge.
			Context.GetRequiredService<IStoredUserSession>().OnUserSessionChanged += OnSessionChange;

			// Create installation model
			var installation = new Installation
			{
				Context = Context,
				ClientId = TuneUnityApp.Singleton.ClientId,
				SessionNumber = Me.Prefs.SessionNumber,
				DeviceType = GetDeviceType(),
				TimeZone = DateTimeUtils.GetTimeZoneString(TimeZoneInfo.Local),
				Language = LocaleHelper.GetLanguageCode(),
				Name = SystemInfo.deviceName,
				Os = SystemInfo.operatingSystem,
				OsFamily = SystemInfo.operatingSystemFamily.ToString(),
				Model = SystemInfo.deviceModel,
				Processor = SystemInfo.processorType,
				ProcessorCount = SystemInfo.processorCount,
				Memory = SystemInfo.systemMemorySize,
				GraphicsName = SystemInfo.graphicsDeviceName,
				GraphicsType = SystemInfo.graphicsDeviceType.ToString(),
				GraphicsMemory = SystemInfo.graphicsMemorySize,
				ScreenWidth = Screen.width,
				ScreenHeight = Screen.height,
				ScreenDpi = (short) Screen.dpi,
				SemVer = ver
			};

			// The input hook and startup page below wait for this base startup to finish.
			await Startup(installation);

			// Input & game startup tasks
			InputSystem.onEvent += OnAnyInteraction;
			await AppFlow.OpenStartupPage();
		}

		/// <summary>
		/// Called after Startup() and everything is ready-ready.
		/// </summary>
		private UniTask FinalizeReadiness()
		{
			// With no bridge attached, readiness still completes; only the notice is skipped.
			Blazor?.OnUnityReady();
			return UniTask.CompletedTask;
		}

		protected override List<ZTask> GetStartupTasks()
		{
			// Union keeps the base tasks first and drops any added task equal to one already
			// there.
			return base.GetStartupTasks().Union(new List<ZTask>
			{
				Me.Startup(),
				Network.Startup(),
				AudioVideo.Startup(),
				Assets.Startup()
			}).ToList();
		}

		protected override List<ZTask> GetReadyTasks()
		{
			return base.GetReadyTasks().Union(new List<ZTask>
			{
				AudioVideo.Ready(),
				Navigator.AppFlow.Ready(),
				FinalizeReadiness()
			}).ToList();
		}

		/// <summary>
		/// Called from TuneUnityApp, only for updating Audio thingies.
		/// </summary>
		public void Update() => AudioVideo.Update();

		public override void Dispose()
		{
			if(!IsShutDown)
			{
				_audio?.Dispose();
				Assets.Dispose();

				// Removes the input hook added at the end of Startup.
				InputSystem.onEvent -= OnAnyInteraction;

				MonoBehaviourExtensions.Shutdown(); // mono behaviours
				base.Dispose();
			}
		}

		/// <summary>
		/// Occurs if the user does any sort of clickism or presses a button.
		/// </summary>
		private void OnAnyInteraction(InputEventPtr eventPtr, InputDevice device)
		{
			if (PauseSources.IsPaused(AppFlow.PauseState)) //Ignore any inputs while game is stalling or otherwise paused
			{
				return;
			}

			// Reached for every input event from any device, as long as the app flow is not
			// paused.
			Analytics.UserEngagement();
		}

		private void OnSessionChange(object sender, IZSession session)
		{
			Blazor?.OnLoginState(Me.GetBridgeOptions());
		}

		public override async ZTask Logout()
		{
			await base.Logout();

			// Runs after the base logout, so the guest session starts without the previous user's
			// instrument state.
			AudioVideo.Instruments.Reset();

			// Global UI updates to reset this guest browser session
			Blazor?.OnLoginState(Me.GetBridgeOptions());

			Log.Information("[DL] opening login page...");
			Navigator.OpenPage<AuthPage, LoginAuthPage>();
		}

		protected override void ShowToast(string message, ZEventLevel level = ZEventLevel.Information)
		{
			AppFlow.Toasts.ShowToast(level, null, message);
		}

		private SemVersion LoadSemver()
		{
			// A blank semver resource falls back on the player version before parsing.
			var storedVersion = Resources.Load<TextAsset>("semver").text.Trim();
			var desired = string.IsNullOrWhiteSpace(storedVersion) ? Device.version : storedVersion;

			try
			{
				return SemVersion.Parse(desired);
			}
			catch
			{
				// If the chosen text fails to parse, the player version is parsed instead. An
				// error from that second parse is not caught here.
				Log.Warning("[VER] semver {orig} falling back on Application.version={version}", storedVersion, Device.version);
				return SemVersion.Parse(Device.version);
			}
		}
	}
}
