using System.Collections.Generic;
using Lib.Behaviours;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Models;
using Pages.Account.UserSettings.Lists;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib;

public class MyMusicController : TuneUiController
{
    private readonly ScoreListController _listController;
    private UploadMusicController _uploadMusicController;
    private IPlayBehaviourDelegate _delly;
    /// <summary>
    /// Starts empty, so RenderData before the first load shows an empty list instead of failing.
    /// </summary>
    private List<Score> _myScores = new List<Score>();

    /// <summary>
    /// Lists the signed-in user's uploaded scores and plays the one picked. LoadMyScores queries
    /// the user's scores, stores them, and renders the list. The embedded UploadMusicController
    /// gets this controller so it can call LoadMyScores after an upload. Picking a score clears the
    /// selection and starts playback on piano without waiting for it.
    /// </summary>
    public MyMusicController(IPlayBehaviourDelegate delly, VisualElement root) : base(delly.Context, root)
    {
        _delly = delly;
        _uploadMusicController = AddController(new UploadMusicController(this, this.Q<Button>("uploadStartBtn")));
        _listController = AddController(new ScoreListController(Context, this.Q<ListView>("scoreList"), OnSelectedScore));
    }

    public async UniTask LoadMyScores()
    {
        _myScores = await Context.BeginRequest<SongsQuery>().MyScores().Execute().AsUniTask();
        RenderData();
    }

    public override void RenderData()
    {
        _listController.Items = _myScores;
        _listController.RenderData();
    }


    private void OnSearching(List<Score> scores)
    {
        RenderData();
    }

    private async UniTask PlayScore(Score score)
    {
        await Tune.AppFlow.Play.PlayScore(_delly, score, InstrumentType.Piano);
    }

    private void OnSelectedScore(Score score)
    {
        _listController.Root.ClearSelection();
        // Playback is fire-and-forget, so the selection handler returns at once.
        PlayScore(score).Forget();
    }
}
