/*
 * Zenject installer that binds the app's shared singletons into the container. It also relays
 * platform lifecycle callbacks into the app. Deep-link URLs are turned into TuneDeepLinks and
 * opened through AppFlow. Focus loss and pause set or clear the App pause source, and quit uploads
 * logs, pauses and disposes the app. Each lifecycle hook does nothing until TuneUnity reports it
 * is running.
 */
using System.Linq;
using Audio;
using Audio.Midi;
using Components.Pausing;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Serilog;
using Veldetro.Core.Sitemap;
using UnityEngine;
using Zenject;

namespace Pages
{
    public class MainInstaller : MonoInstaller<MainInstaller>
    {
        public override void InstallBindings()
        {
            Debug.Log("[START] BINDINGS");
            
            Container.Bind<BlazorBridge>().FromInstance(GetComponent<BlazorBridge>()).AsSingle();

            Container.Bind<TuneUnityApp>().FromInstance(TuneUnityApp.Singleton);
            // The bindings after this one read TuneUnity.Singleton, so they follow the
            // InstallBindings call that provides the bound TuneUnity.
            Container.Bind<TuneUnity>().FromInstance(TuneUnityApp.Singleton.InstallBindings(gameObject));
            Container.Bind<Serilog.ILogger>().FromInstance(Serilog.Log.Logger);
            Log.Logger.Information("[START] logger created");
            Container.Bind<System.IServiceProvider>().FromInstance(TuneUnity.Singleton.ServiceProvider);
            Container.Bind<AudioVideoManager>().FromInstance(TuneUnity.Singleton.AudioVideo);
            Container.Bind<MidiManager>().FromInstance(TuneUnity.Singleton.AudioVideo.Midi);

            // Runs the WebRTC update loop as a coroutine owned by this component for as long as it
            // lives.
            StartCoroutine(Unity.WebRTC.WebRTC.Update());
        }

        public void OnDeepLink(string url)
        {
            var link = TuneDeepLink.FromPath(TuneUnity.Singleton, url.Split("//").Last());

            TuneUnity.Singleton.AppFlow.OpenLink(link).Forget();
        }

        private void OnApplicationQuit()
        {
            if (!TuneUnity.Singleton.IsRunning) return; // HACK

            TuneUnity.Singleton.Me.SubmitLogFiles().Forget();

            var log = TuneUnity.Singleton.Log;
            ZContexts.Debug(log, "[APP] shutting down...");

            // Pausing before Dispose stops the uptime clock and notifies pause listeners while the
            // app is still alive.
            TuneUnity.Singleton.AppFlow.SetPausedBy(PauseSource.App, true);

            TuneUnityApp.Singleton.Dispose();

            ZContexts.Information(log, "[APP] shut down.");
        }

        /// <summary>
        /// Losing focus pauses with the App source and regaining it clears that source; other pause
        /// sources are unaffected.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus)
        {
            if (!TuneUnity.Singleton.IsRunning) return; // HACK

            TuneUnity.Singleton.AppFlow.SetPausedBy(PauseSource.App, !hasFocus);
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (!TuneUnity.Singleton.IsRunning) return; // HACK

            TuneUnity.Singleton.AppFlow.SetPausedBy(PauseSource.App, pauseStatus);
        }

        public void Update() => TuneUnity.Singleton.Update();
    }
}
