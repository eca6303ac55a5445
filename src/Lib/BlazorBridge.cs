using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using IZ.Core.Contexts;
using Veldetro.Core.Clients;
using UnityEngine;

namespace Lib
{
	/// <summary>
	/// Bridge to the web page that hosts the player (Blazor). This build runs without a browser:
	/// preferences (the page's local storage) are kept in a file of the persistent data folder, there is no fingerprint, a URL
	/// change is remembered and logged, and an opened URL goes to Application.OpenURL.
	/// </summary>
	public class BlazorBridge : MonoBehaviour
	{
		private static Dictionary<string, string> _prefs;

		private static string PrefsPath => Path.Combine(Application.persistentDataPath, "localStorage.json");

		private static Dictionary<string, string> Prefs => _prefs ??= File.Exists(PrefsPath)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PrefsPath))
			: new Dictionary<string, string>();

		/// <summary>
		/// The path the page's address bar shows.
		/// </summary>
		public static string CurrentUrl { get; private set; }

		/// <summary>
		/// The browser fingerprint; null without a page, so the device id is used instead.
		/// </summary>
		public static string GetFingerprint() => null;

		public static void ChangeUrl(string url)
		{
			CurrentUrl = url;
			Debug.Log("[BLAZOR] url " + url);
		}

		public static void OpenUrl(string url) => Application.OpenURL(url);

		public static string GetPref(string key) => Prefs.GetValueOrDefault(key);

		public static void SetPref(string key, string value) => Prefs[key] = value;

		public static void DelPref(string key) => Prefs.Remove(key);

		public static void SavePrefs() => File.WriteAllText(PrefsPath, JsonSerializer.Serialize(Prefs));

		/// <summary>
		/// Tells the page the player has started.
		/// </summary>
		public void OnUnityReady() => Debug.Log("[BLAZOR] unity ready");

		/// <summary>
		/// Tells the page who is signed in now.
		/// </summary>
		public void OnLoginState(TuneClientBridgeOptions options) =>
			ZContexts.Information(options.Context?.Log, "[BLAZOR] login state {session}", options.Session?.Id);
	}
}
