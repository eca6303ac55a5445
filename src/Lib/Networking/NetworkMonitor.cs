/*
 * Keeps IsOnline in step with the system's network availability. Startup reads it once and
 * subscribes, the handler overwrites it on each change, and Dispose unsubscribes.
 */
using System.Net.NetworkInformation;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;

namespace Lib.Networking
{
	/// <summary>
	/// Follows whether the device has a network: checked at startup and on every change.
	/// </summary>
	public class NetworkMonitor : LogicBase
	{
		public bool IsOnline { get; private set; }

		public NetworkMonitor(TuneUnity context) : base(context)
		{
		}

		public UniTask Startup()
		{
			// IsOnline stays false until Startup runs.
			IsOnline = NetworkInterface.GetIsNetworkAvailable();
			ZContexts.Information(Log, "[NET] online: {online}", IsOnline);
			NetworkChange.NetworkAvailabilityChanged += OnAvailabilityChanged;
			return UniTask.CompletedTask;
		}

		private void OnAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
		{
			IsOnline = e.IsAvailable;
			ZContexts.Information(Log, "[NET] online: {online}", IsOnline);
		}

		public override void Dispose()
		{
			// The event is static, so unsubscribing stops it from keeping this instance alive
			// after disposal.
			NetworkChange.NetworkAvailabilityChanged -= OnAvailabilityChanged;
			base.Dispose();
		}
	}
}
