using System.Collections.Generic;
using Veldetro.Core.Songs.Scores;

namespace TuneLib
{
    /// <summary>
    /// The exercise scores (scales and the like) that lessons can point at by "artist/score";
    /// the exercise seeds add theirs as they are built.
    /// </summary>
    public static class ExercisesSeed
    {
        public static List<Score> AllScores { get; } = new();
    }
}
