/*
 * Base for play-screen UI. UpdateGrade stores the grader and re-renders, and IsReady stays false
 * until a grader has been supplied; CurrentAttempt reads from that grader.
 */
using AppBrains;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Lib.Loading;
using Lib.Services;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Score;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Songs;
using Veldetro.Db.DG.Veldetro.Account.Profile;
using UnityEngine;

#nullable enable

namespace Pages.Play;

using Components.Pausing;

public abstract class PlayUI : TuneUiBehaviour
{
    public override bool IsReady => base.IsReady && Grader != null;

    protected Grader?        Grader         { get; private set; }
    protected GradedAttempt? CurrentAttempt => Grader?.CurrentAttempt;

    /// <summary>
    /// Does nothing by default; subclasses override it to react to pause changes.
    /// </summary>
    public virtual void OnPauseState(PauseSource state, PauseSource source, PauseSource old) { }

    public void UpdateGrade(Grader grader)
    {
        Grader = grader;

        RenderData();
    }
}
