namespace Veldetro.Core.Users;

/// <summary>The minutes a user spent today, playing and jamming.</summary>
public class UserStats
{
    public double MinutesPlayedToday { get; set; }
    public double MinutesJammedToday { get; set; }
    public double TotalMinutesToday => MinutesPlayedToday + MinutesJammedToday;
}
