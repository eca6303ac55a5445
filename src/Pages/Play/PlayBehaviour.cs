/*
 * Runs a play or training session on one part of a score. The three public Play methods each pass
 * a loader lambda, which resolves a Score and picks a part, to PlayScorePart. PlayScorePart
 * selects the instrument, fetches the user's training state and hands the resulting session to
 * Train. Train asks the session for successive trainers and keeps one Grader while consecutive
 * trainers share a score. The game object is shown only while a run is active, and finally blocks
 * clear _grader and _trainingSession, which IsPlaying and QuitGame read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppBrains;
using Components.Game.Scripting;
using Components.Splash;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Lib.Behaviours;
using Lib.Loading;
using Lib.Services;
using Melanchall.DryWetMidi.Interaction;
using Pages.Play.InfiniteScroll;
using Veldetro.Core.Engraving;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Score;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Db.DG.Veldetro.Account.Profile;
using Veldetro.Db.Queries;
using Veldetro.Midi.Chords;
using Veldetro.Midi.Converting;
using Veldetro.Midi.Recording;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Zenject;
using Debug = UnityEngine.Debug;
using FileMode = System.IO.FileMode;
using Object = UnityEngine.Object;

#nullable enable

namespace Pages.Play;

[ApiDocs("Container for the song itself")]
public class PlayBehaviour : TuneBehaviour
{
    /// <summary>
    /// Filled in Constructor, where only InfiniteScroll is added; this matches the single value
    /// SelectedVisualizationType returns, so the Visualization lookup finds its key.
    /// </summary>
    private readonly Dictionary<EngravingVisualization, PlayVisualization> _visualizations = new();
    private AppFlow?   _appFlow;
    private Grader?    _grader;
    private LoadingScreen? _loadingScreen;
    private TrainingSession? _trainingSession;
    /// <summary>
    /// True while the object is active or either session object is held; RequestQuit uses this to
    /// skip quitting when nothing runs.
    /// </summary>
    public bool IsPlaying => gameObject.activeInHierarchy || _grader != null
                                                          || _trainingSession != null;

    private EngravingVisualization             SelectedVisualizationType => EngravingVisualization.InfiniteScroll;
    private PlayVisualization? Visualization => _visualizations[SelectedVisualizationType];

    /// <summary>
    /// Called by Zenject. It hides every visualization and this object, so nothing is visible until
    /// a play call activates it.
    /// </summary>
    [Inject]
    public void Constructor(AppFlow              appFlow,
                            InfiniteScrollViz    infiniteScrollViz,
                            LoadingScreen        loadingScreen)
    {
        _appFlow               = appFlow;
        _loadingScreen         = loadingScreen;

        _visualizations[EngravingVisualization.InfiniteScroll] = infiniteScrollViz;

        foreach (var viz in _visualizations.Values)
        {
            viz.gameObject.SetActive(false);
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resolves to true in both branches. When playing, it awaits a short delay before ending the
    /// sessions rather than ending them synchronously.
    /// </summary>
    public async UniTask<bool> RequestQuit(string reason)
    {
        if (!IsPlaying)
        {
            return true;
        }

        await UniTask.Delay(1); // next frame

        QuitGame(reason);

        return true;
    }

    /// <summary>
    /// Either field may be null, for example before Train has started, so each call is
    /// null-conditional.
    /// </summary>
    private void QuitGame(string reason)
    {
        Log.Information("[PLAY] quitting game ({reason})...", reason);
        _trainingSession?.EndSessionNow();
        _grader?.EndSessionNow();
    }

    /// <summary>
    /// An explicit ScorePartId takes precedence and must exist in the score; otherwise the part is
    /// chosen by instrument. Both failure cases throw ArgumentException, which PlayScorePart
    /// catches and shows as a toast. The work is synchronous, and the result is only wrapped in a
    /// UniTask.
    /// </summary>
    private UniTask<TrainingSession?> ScorePartLoader(UserTrainingState state, Score score, PlayableIdentifier? playId = null, InstrumentType instrumentType = InstrumentType.Piano)
    {
        ScorePart? scorePart;

        if (playId?.ScorePartId != null)
        {
            scorePart = score.Parts.FirstOrDefault(p => p.Id == playId.ScorePartId)
                     ?? throw new ArgumentException($"Part {playId.ScorePartId} is not part of {score.Id}");
        }
        else
        {
            // Example: a score with two Piano parts and one Guitar part, requested as Piano, logs
            // the multiple-part warning and uses the first Piano part.
            var parts = score.Parts.Where(p => p.Instrument == instrumentType)
                             .ToList();

            if (!parts.Any())
            {
                Log.Warning("[PLAY] score has no {instrument} parts: {parts} {@score}", instrumentType, score.Parts.Select(p => p.Instrument), score);
                throw new ArgumentException($"The song doesn't contain any {instrumentType} parts");
            }

            if (parts.Count > 1)
            {
                Log.Warning("[PLAY] score has more than one {instrument} part: {@score}", instrumentType, score);
            }

            scorePart = parts.First();
        }

        return UniTask.FromResult<TrainingSession?>(Veldetro.Core.Grading.Training.Trainers.TrainingSessions.TrainScorePart(state, scorePart, playId));
    }

    /// <summary>
    /// A blank or unparseable id makes the lambda return null, so PlayScorePart ends quietly. A
    /// parse failure also shows a toast.
    /// </summary>
    public UniTask PlayPlayable(IPlayBehaviourDelegate? delly, string playableId, InstrumentType instrumentType = InstrumentType.Piano)
    {
        return PlayScorePart(delly, async (state) =>
        {
            if (string.IsNullOrWhiteSpace(playableId))
            {
                Log.Information("[PLAY] received NULL score ID");
                return null;
            }

            PlayableIdentifier playId;
            Score              score;

            try
            {
                playId = new PlayableIdentifier(playableId);
            }
            catch (Exception e)
            {
                Log.Error(e, "failed to parse playable {id}", playableId);
                Tune.AppFlow.Toasts.ShowError("Failed to identify song");
                return null;
            }

            score = await Tune.Me.Cache.LoadScore(playId.ScoreId);

            return await ScorePartLoader(state, score, playId, instrumentType);
        }, instrumentType);
    }

    /// <summary>
    /// No PlayableIdentifier exists here, so the part is chosen by instrument alone.
    /// </summary>
    public UniTask PlaySheetMusic(IPlayBehaviourDelegate? delly, string artistId, string scoreSlug, InstrumentType instrumentType = InstrumentType.Piano)
    {
        return PlayScorePart(delly, async (state) =>
        {
            var score = await Tune.Me.Cache.LoadSheetMusic(artistId, scoreSlug);
            return await ScorePartLoader(state, score, null, instrumentType);
        }, instrumentType);
    }

    public UniTask PlayScore(IPlayBehaviourDelegate? delly, Score score, InstrumentType instrumentType = InstrumentType.Piano)
    {
        return PlayScorePart(delly, async (state) =>
        {
            return await ScorePartLoader(state, score, null, instrumentType);
        }, instrumentType);
    }

    /// <summary>
    /// Selects the instrument before anything is shown; without one it returns immediately. A null
    /// training state or null session ends the run quietly, and exceptions are logged and shown as
    /// a toast.
    /// </summary>
    private async UniTask PlayScorePart(IPlayBehaviourDelegate? delly, Func<UserTrainingState, UniTask<TrainingSession?>> train, InstrumentType instrumentType)
    {
        var inst = await _appFlow!.SelectInstrument(instrumentType);

        if (inst == null)
        {
            return;
        }

        try
        {
            gameObject.SetActive(true);

            _loadingScreen!.SetLoadingText("Next...");

            var state = await Tune.Me.GetInstrumentTrainingState(instrumentType)
                                  .AsUniTask();

            if (state == null)
            {
                return;
            }

            var trainer = await train(state);

            if (trainer == null)
            {
                return;
            }

            // Passing inst lets Train skip its own instrument selection.
            await Train(delly, trainer, inst);
        }
        catch (Exception e)
        {
            Log.Error(e, "[PLAY] score part ended due to exception");
            _appFlow!.Toasts.ShowError("Play", e.Message);
        }
        finally
        {
            // Also resets state on the early returns, where Train never ran.
            _grader = null;

            gameObject.SetActive(false);

            _loadingScreen!.SetLoadingText(null);
        }
    }

    /// <summary>
    /// Can also be called directly with a prepared session. _trainingSession is set before the
    /// instrument await so QuitGame can reach it during setup.
    /// </summary>
    public async UniTask Train(IPlayBehaviourDelegate? delly, TrainingSession trainer, IRecordingInputDevice? inst = null)
    {
        _trainingSession = trainer;

        inst ??= await _appFlow!.SelectInstrument(trainer.UserState.InstrumentType);

        if (inst == null)
        {
            return;
        }

        gameObject.SetActive(true);

        _loadingScreen!.SetLoadingText("Next...");

        IPlayableTrainer?  last    = null;
        UserScoreSession? session = null;

        try
        {
            while (true)
            {
                // The previous trainer is passed back in; a null result means the session has no
                // more work and ends the loop.
                var train = await trainer.GetNextScoreTrainer(last);

                if (train == null)
                {
                    break;
                }

                Log.Debug("[TRAIN] got {trainer}", train);

                delly?.OnBeginningToPlay(train);

                // A new score session and Grader are created when none exists or the score UUID
                // changes. last is non-null here because session is only set after an iteration
                // that also sets last. Example: trainers on scores A, A, B build a grader for the
                // first, reuse it for the second and rebuild it for the third.
                if (_grader == null || session == null
                 || !last!.ScorePart.GetScoreUuid().Equals(train.ScorePart.GetScoreUuid()))
                {
                    session = await train.UserState.BeginScore(train.ScorePart, train.WarmUpKey);

                    _grader       = new Grader(Context, train, new MidiRecording(Context, inst), Visualization!, session);
                }

                var options = await train.GetNextGradingOptions();

                // The loading text stays up through trainer and grader setup and is cleared just
                // before grading starts.
                _loadingScreen!.SetLoadingText(null);

                await _grader.GradeSession(options);

                // Recorded after grading so the next GetNextScoreTrainer call and the score
                // comparison both see this trainer.
                last = train;
            }
        }
        catch (Exception e)
        {
            Log.Error(e, "[PLAY] training ended due to exception");
            _appFlow!.Toasts.ShowError("Train", e.Message);
        }
        finally
        {
            _grader          = null;
            _trainingSession = null;

            gameObject.SetActive(false);

            _loadingScreen!.SetLoadingText(null);
        }
    }
}
