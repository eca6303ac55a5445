using System.Globalization;
using IZ.Client;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Tune.Tests;

/// <summary>A client of an app, signed in as a user the app's store holds.</summary>
public class PracticeClient : ClientContext
{
    public TuneUser User { get; }

    public PracticeClient(ZApp app, string userId = "u1") : base(app)
    {
        User = app.Data.Save(new TuneUser { Context = app, Id = userId, Role = ZUserRole.Guest }, DataState.Created);
        UpdateUserIdentity(User);
    }

    /// <summary>Puts the part and its score in the server's store.</summary>
    public ScorePart Store(ScorePart part)
    {
        App.Data.Save(part.Score, DataState.Created);
        return App.Data.Save(part, DataState.Created);
    }

    public Task<UserPracticeSession> BeginPractice() =>
        this.BeginRequest<GradeMutations>().PracticeSessionBegin(InstrumentType.Piano).Execute();

    /// <summary>Opens the part in the practice session and grades one attempt of the notes, each "semitone|start".</summary>
    public async Task<GradingResult> Grade(UserPracticeSession practice, ScorePart part, GradingOptions opts, IEnumerable<(int semitone, decimal start)> notes, ushort warmUpKey = 0)
    {
        var session = await this.BeginRequest<GradeMutations>().GradeScoreBegin(practice.Id, part.ScoreId, part.Id, warmUpKey).Execute();
        var packed = notes.Select(n => string.Create(CultureInfo.InvariantCulture, $"{n.semitone}|{n.start}|{n.start + 1}")).ToList();
        return await this.BeginRequest<GradeMutations>().GradeScoreAttempt(session.Id, packed, opts).Execute();
    }
}
