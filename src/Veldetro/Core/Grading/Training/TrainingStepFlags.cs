using System;

namespace Veldetro.Core.Grading.Training
{
    [Flags]
    public enum TrainingStepFlags : uint
    {
        None = 0,
        /// <summary>The step starts by introducing the segment's melody.</summary>
        MelodyIntro = 1,
    }
}
