/*
 * Converts between experience totals and skill levels, and computes a retention factor that decays
 * with time. A level's threshold is level × 5^(level−1) × a constant, 10000 by default.
 * GetSkillLevelFromExp builds the threshold table once per constant and caches it in a static
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using TuneLib;

namespace Veldetro.Core.Skills.Levels
{
    public static class SkillCurve
    {

        public const int kExp = 10000;
        public const double powExp = 5;
        
        
        /// <summary>
        /// Returns e^(−dt/strength), never below 0.001. Any dt under double.Epsilon, negative
        /// values included, gives full retention of 1. For example, dt equal to strength gives
        /// about 0.368.
        /// </summary>
        public static double GetRetentionAmount(double dt, double strength)
        {
            // instant
            if (dt < double.Epsilon)
                return 1;
            
           return Math.Max(0.001, Math.Exp( -dt / strength));
        }
        
        public static ulong GetExpForSkillLevel(SkillLevel lvl, int? konst = null)
        {
            if ((int)lvl <= 0)
                return 0;

            // With the default constant, level 2 needs 2 × 5 × 10000 = 100000 and level 3 needs 3
            // × 25 × 10000 = 750000.
            return (ulong)(Math.Round((int)lvl * Math.Pow(powExp, (int)lvl-1)*(konst ?? kExp)));
        }

        private static readonly Dictionary<int, List<ulong>> _lvl2exp = new Dictionary<int, List<ulong>>();
        
        private static List<ulong> Lvl2Exp(int konst)
        {
            List<ulong> ilvl;
            if (_lvl2exp.TryGetValue(konst, out ilvl))
            {
                return ilvl;
            }

            return _lvl2exp[konst] = GetExpsForLevels(konst);

        }

        private static List<ulong> GetExpsForLevels(int konst)
        {
            var lvl2exp = new List<ulong>();
            for (SkillLevel sl = SkillLevel.TotalBeginner; (int)sl < 9; sl++)
                lvl2exp.Add(GetExpForSkillLevel(sl, konst));
            return lvl2exp;
        }
        public static SkillLevel GetSkillLevelFromExp(ulong exp, int? konst = null)
        {
            // FindLastIndex gives the last table position whose threshold is at or below exp, and
            // that position is cast directly to SkillLevel. If no entry qualifies, it gives -1.
            return  (SkillLevel)Lvl2Exp(konst ?? kExp).FindLastIndex(e=>  e <= exp);
        }

    }
}
