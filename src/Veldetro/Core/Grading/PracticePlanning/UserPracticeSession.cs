using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Data;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Grading.PracticePlanning;

/// <summary>One sitting of practice on a day, on an instrument, holding the score parts opened.</summary>
public class UserPracticeSession : ModelId, ICreatedAt, IAutoUpdate, IZOwned
{
    public string UserId { get; set; }
    public TuneUser User { get; set; }
    [ForeignKey(nameof(PracticeDay))] public string PracticeDayId { get; set; }
    public UserPracticeDay PracticeDay { get; set; }
    public InstrumentType InstrumentType { get; set; }
    public string InstrumentId { get; set; }
    public UserInstrument Instrument { get; set; }
    public List<UserScoreSession> ScoreSessions { get; set; } = new();
    /// <summary>Minutes played on key signature warm-ups.</summary>
    public double MinutesWarmup { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }

    public void OnSavingData(DataState state) => UpdatedAt = ZEnv.Now;
}
