/*
 * Holds the per-beam state of a note, keyed by 1-based beam number, and converts it to and from a
 * decimal number with one digit per beam. The constructor decodes such a number through SetBeam,
 * which keeps BeamNumbers sorted and requires the numbers to run without gaps from 1. ToNumber
 * encodes the map back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores.Notations
{
    public class BeamFlags : ApiObject
    {
        public ushort NumBeams { get; private set; }
        private Dictionary<ushort, BeamFlag> Flags { get; } = new ();
        public List<ushort> BeamNumbers { get; } = new ();

        /// <summary>
        /// Digits are read from least significant upward, with digit k setting beam k, and zero
        /// digits are skipped. For 12, beam 1 gets (BeamFlag)2 and beam 2 gets (BeamFlag)1. An
        /// inner zero, as in 203, leaves beam 2 unset, so SetBeam throws when beam 3 arrives.
        /// </summary>
        public BeamFlags (uint? number = null)
        {
            if (number == null)
            {
                return;
            }
            
            var remaining = number.Value;
            var i = 1;

            while (remaining > 0)
            {
                var num = (int)remaining % 10;

                if (num > 0)
                {
                    SetBeam((BeamFlag)num, (ushort) i);
                }

                remaining = (uint) Math.Floor(remaining / 10.0);
                i++;
            }
        }

        public BeamFlag GetBeam(ushort num) => Flags.GetValueOrDefault(num);

        public bool IsFlag(ushort num)
        {
            var val = GetBeam(num);
            return val == BeamFlag.ForwardHook || val == BeamFlag.BackwardHook;
        }

        /// <summary>
        /// True when every beam ends or hooks at this note; with no beams set it is also true.
        /// </summary>
        public bool IsEndOfChain => Flags.Values.All(
            f => f is BeamFlag.End or BeamFlag.BackwardHook or BeamFlag.ForwardHook
        );

        public bool HasFlag(params BeamFlag[] flags)
        {
            foreach (var flag in flags)
            {
                if (Flags.Values.Contains(flag))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Setting an existing beam only replaces its flag. A new number is added, the list
        /// re-sorted and NumBeams set to the highest number. A gap, such as beams 1 and 3 without
        /// 2, throws after the flag has already been stored.
        /// </summary>
        public void SetBeam(BeamFlag flag, ushort num = 1)
        {
            if (num < 1)
            {
                throw new ArgumentException("Beams are not zero indexed");
            }
            
            Flags[num] = flag;

            if (BeamNumbers.Contains(num))
            {
                return;
            }

            BeamNumbers.Add(num);
            BeamNumbers.Sort();
            NumBeams = BeamNumbers.Max();

            if (NumBeams != BeamNumbers.Count())
            {
                throw new ArgumentException($"NumBeams {NumBeams} != {string.Join(", ", BeamNumbers)}");
            }
        }

        public uint ToNumber()
        {
            uint res = 0;

            foreach (var num in Flags.Keys)
            {
                if (Flags[num] != BeamFlag.None)
                {
                    // Inverse of the constructor: beam k adds its flag value times 10^(k-1), so
                    // beam 1 = 2 and beam 2 = 1 gives 12.
                    res += (uint) Math.Pow(10, num - 1) * (uint) Flags[num];
                }
            }

            return res;
        }

        public override string? ToString() 
            => $"<Beams {string.Join(" ", BeamNumbers.Select(n => $"{n}:{Flags[n]}"))}>";
    }
}
