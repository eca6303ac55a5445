// Stand-in for Crosstales' File Browser (Crosstales.FB.FileBrowser and Crosstales.Common.Util.Singleton),
// which can't be had here: no dialog opens; "opening" a file picks the one the host was told to pick
// (NextPick), reads it, and reports it on the next frame; with none it reports a cancel.
using UnityEngine;
using UnityEngine.Events;

namespace Crosstales.Common.Util
{
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;
        public static T Instance => _instance ??= new T();
    }
}

namespace Crosstales.FB
{
    public class FileBrowser
    {
        /// <summary>The file the next open dialog picks (the host's `file PATH`); null cancels it.</summary>
        public static string NextPick { get; set; }

        public bool canOpenFile => true;
        /// <summary>(picked, the file, all files picked)</summary>
        public UnityEvent<bool, string, string> OnOpenFilesCompleted { get; } = new();
        public byte[] CurrentOpenSingleFileData { get; private set; }

        public void OpenSingleFileAsync(string title, string directory, string defaultName, params string[] extensions)
        {
            var path = NextPick;
            NextPick = null;
            PlayerLoop.Post(() =>
            {
                CurrentOpenSingleFileData = path != null && System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : null;
                var picked = CurrentOpenSingleFileData != null;
                OnOpenFilesCompleted.Invoke(picked, picked ? path : "", picked ? path : "");
            });
        }
    }
}
