using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills;
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Users;

/// <summary>A user of the app; a context signed in as the user acts with this identity. Holds their skills, practice plans and instruments.</summary>
public class TuneUser : ModelId, IZUser
{
    public string Username { get; set; }
    public string Email { get; set; }
    public ZUserRole Role { get; set; }

    [OutputIgnore]
    public string PasswordHash { get; set; }

    /// <summary>One skill set per instrument.</summary>
    public List<UserSkillSet> Skills { get; set; } = new();

    /// <summary>Where the user is in each lesson they began.</summary>
    [ForeignKey(nameof(LessonProgress.UserId))]
    public List<LessonProgress> Lessons { get; set; } = new();

    /// <summary>Today's minutes, when the server sent them.</summary>
    public UserStats Stats { get; set; }

    /// <summary>Practice is kept for virtual users and up; a visitor's is refused.</summary>
    public Task EnsureUsageCaps() =>
        Role >= ZUserRole.Ika ? Task.CompletedTask : throw new UnauthorizedAccessException($"{Role} can't keep practice records");

    /// <summary>The user's practice plan for the instrument type, made when there is none.</summary>
    public async Task<UserPracticePlan> EnsureActivePracticePlanForInstrument(InstrumentType instrumentType)
    {
        var plan = await Context.QueryFor<UserPracticePlan>().Filter(p => p.UserId == Id && p.InstrumentType == instrumentType).LoadDataModelAsync();
        if (plan != null) return plan;
        plan = Context.CreateModelId<UserPracticePlan>();
        plan.UserId = Id;
        plan.InstrumentType = instrumentType;
        return Context.Data.Save(plan, DataState.Created);
    }

    public Task<List<UserInstrument>> GetInstruments() =>
        Context.QueryFor<UserInstrument>().Filter(i => i.UserId == Id).LoadDataModelsAsync();

    public override string ToString() => $"<TuneUser {Id} {Username} {Role}>";
}
