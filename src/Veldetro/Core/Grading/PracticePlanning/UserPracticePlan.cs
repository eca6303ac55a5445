using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Grading.PracticePlanning;

public static class UserOwned
{
    /// <summary>Refuses a caller who is not the owner.</summary>
    public static void EnsureOwnership(this IZOwned owned, IZIdentity identity)
    {
        if (owned.UserId != TuneEnv.GetTuneUser(identity).Id)
            throw new UnauthorizedAccessException($"{owned} belongs to another user");
    }
}

/// <summary>How a user practises an instrument type, day by day.</summary>
public class UserPracticePlan : ModelId, IZOwned
{
    public string UserId { get; set; }
    public InstrumentType InstrumentType { get; set; }
    /// <summary>How long each practice session warms up on key signatures.</summary>
    public double KeySignatureWarmUpMinutes { get; set; } = 5;

    /// <summary>Today's practice day (UTC), made when there is none.</summary>
    public async Task<UserPracticeDay> GetPracticeDay()
    {
        var today = ZEnv.Now.Date;
        var day = await Context.QueryFor<UserPracticeDay>().Filter(d => d.PracticePlanId == Id && d.Date == today).LoadDataModelAsync();
        if (day != null) return day;
        day = Context.CreateModelId<UserPracticeDay>();
        day.PracticePlanId = Id;
        day.PracticePlan = this;
        day.Date = today;
        return Context.Data.Save(day, DataState.Created);
    }
}

public class UserPracticeDay : ModelId
{
    [ForeignKey(nameof(PracticePlan))] public string PracticePlanId { get; set; }
    public UserPracticePlan PracticePlan { get; set; }
    public DateTime Date { get; set; }
    public List<UserPracticeSession> Sessions { get; set; } = new();
    /// <summary>Distinct score parts opened on the day.</summary>
    public uint ScoresOpened { get; set; }
}
