/*
 * Settable seed metadata: a sheet music path plus an optional passing level and order.
 */
using IZ.Core.Data;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Lessons.Seed
{
    public class LessonMeta : TransientObject
    {
        public string SheetMusicPath { get; set; }
        public SkillLevel? PassingLevel { get; set; }
        public int? Order { get; set; }
    }
}
