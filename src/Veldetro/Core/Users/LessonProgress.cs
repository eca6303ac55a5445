using IZ.Core.Data;

namespace Veldetro.Core.Users;

/// <summary>How far a user is through a lesson: the step they are on, and whether that is its last.</summary>
public class LessonProgress : ModelId
{
    public string UserId { get; set; }
    public string LessonId { get; set; }
    public string CurrentStepId { get; set; }
    /// <summary>The Order of the step they are on.</summary>
    public int CurrentStepOrder { get; set; }
    public bool IsComplete { get; set; }
}
