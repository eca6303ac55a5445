/*
 * Uploads a MusicXML file that the user picks. Clicking the button opens the shared FileBrowser
 * singleton's single-file dialog filtered to "xml". The dialog answers through the singleton's
 * completion event, not a return value. On a pick, the file's bytes go up as an application/xml
 * score upload behind a loading screen, and then the owning MyMusicController reloads its list.
 */
using Lib.Behaviours;
using Cysharp.Threading.Tasks;
using Crosstales.Common.Util;
using Crosstales.FB;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib;

public class UploadMusicController : TuneUiController
{
    private readonly MyMusicController _myMusicController;

    public UploadMusicController(MyMusicController myMusic, Button root) : base(myMusic.Context, root)
    {
        _myMusicController = myMusic;
        root.RegisterCallback<ClickEvent>(
            e =>
            {
                OnSelectedStartUpload();
            });

        // On platforms where the file browser cannot open files, the button is disabled instead of
        // opening a dialog that cannot work.
        root.SetEnabled(Singleton<FileBrowser>.Instance.canOpenFile);
        
        // The event belongs to the shared singleton and outlives this controller, so Dispose must
        // remove this listener or disposed controllers would still react to later picks.
        Singleton<FileBrowser>.Instance.OnOpenFilesCompleted.AddListener(OnOpenedFile);
    }


    void OnSelectedStartUpload()
    {
        var extensions = new[] { "xml" };
        // The call only starts the dialog; the outcome arrives later in OnOpenedFile.
        Singleton<FileBrowser>.Instance.OpenSingleFileAsync("Open MusicXML File", "", "", extensions);
    }
    
    void OnOpenedFile(bool picked, string path, string paths)
    {
        if (!picked)
        {
            ZContexts.Information(Log, "[FILE] cancelled? {s} {s1}", path, paths);
            return;
        }

        Tune.AppFlow.LoadingScreen.RunLoadingTask("Uploading...",
            UploadFile(path, Singleton<FileBrowser>.Instance.CurrentOpenSingleFileData)).Forget();
    }

    public override void RenderData()
    {
    }
    
    private async UniTask UploadFile(string path, byte[] contents)
    {
        var contentType = "application/xml";
        // The upload name joins the machine name and local path, e.g. machine "STUDIO" and path
        // "/songs/a.xml" give "STUDIO:/songs/a.xml".
        IFileUpload arg = new FileUploadArg(System.Environment.MachineName + ":" + path,contents, contentType );
        var mutation = Context.BeginRequest<SongsMutation>().ScoreUpload(arg);
        await mutation.Execute();
        // Reloading only after the mutation completes makes the new score appear in the list.
        await _myMusicController.LoadMyScores();
    }

    public override void Dispose()
    {
        base.Dispose();
        Singleton<FileBrowser>.Instance.OnOpenFilesCompleted.RemoveListener(OnOpenedFile);
    }
}
