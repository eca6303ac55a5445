/*
 * Converts between accidental symbols and their pitch offsets in semitones, their parsed names and
 * their text glyphs. One static offset table drives both directions. ToSemitones reads it
 * directly, while FromSemitones scans it in reverse and caches each result in a concurrent map
 * keyed by offset. Parsing relies on matching enum member names, and the key-mode, UTF-8 and
 * Unicode conversions special-case a few symbols, otherwise falling back to the enum name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Scores.Notations
{
    /// <summary>
    /// Offsets in the table are fractional semitones, so quarter-tone and arrow symbols map to
    /// values such as 0.5 or 1.25. Several symbols share one offset: 0 for None, Natural and Other,
    /// and -2 for FlatFlat, DoubleFlat, Flat2 and DoubleSlashFlat. This makes the reverse lookup
    /// many-to-one.
    /// </summary>
    public static class AccidentalSymbols
    {
        /* Glyphics
         * see https://w3c.github.io/smufl/gitbook/tables/accidentals.html */
        private static Dictionary<AccidentalSymbol, double> _accidentalSemitones
            = new()
            {
                {AccidentalSymbol.None, 0},
                {AccidentalSymbol.Natural, 0},
                {AccidentalSymbol.Sharp, 1},
                {AccidentalSymbol.Flat, -1},
                {AccidentalSymbol.DoubleSharp, 2},
                {AccidentalSymbol.FlatFlat, -2},
                {AccidentalSymbol.TripleSharp, 3},
                {AccidentalSymbol.TripleFlat, -3},
                {AccidentalSymbol.DoubleFlat, -2},
                {AccidentalSymbol.SharpSharp, 2},
                {AccidentalSymbol.Sharp1, 1},
                {AccidentalSymbol.Sharp2, 2},
                {AccidentalSymbol.Sharp3, 3},
                {AccidentalSymbol.Sharp5, 5},
                {AccidentalSymbol.Flat1, -1},
                {AccidentalSymbol.Flat2, -2},
                {AccidentalSymbol.Flat3, -3},
                {AccidentalSymbol.Flat4, -4},
                {AccidentalSymbol.NaturalSharp, 1},
                {AccidentalSymbol.NaturalFlat, -1},
                {AccidentalSymbol.QuarterSharp, .5},
                {AccidentalSymbol.QuarterFlat, -.5},
                {AccidentalSymbol.ThreeQuartersSharp, 1.5},
                {AccidentalSymbol.ThreeQuartersFlat, -1.5},
                {AccidentalSymbol.SlashQuarterSharp, .5},
                {AccidentalSymbol.SlashSharp, 1},
                {AccidentalSymbol.SlashFlat, -1},
                {AccidentalSymbol.DoubleSlashFlat, -2},
                {AccidentalSymbol.Sori, .5},
                {AccidentalSymbol.Koron, -.5},
                {AccidentalSymbol.SharpUp, 1.25},
                {AccidentalSymbol.SharpDown, .75},
                {AccidentalSymbol.FlatUp, -.75},
                {AccidentalSymbol.FlatDown, -1.25},
                {AccidentalSymbol.DoubleSharpUp, 2.25},
                {AccidentalSymbol.DoubleSharpDown, 1.75},
                {AccidentalSymbol.FlatFlatUp, -1.75},
                {AccidentalSymbol.FlatFlatDown, -2.25},
                {AccidentalSymbol.NaturalUp, .25},
                {AccidentalSymbol.NaturalDown, -.25},
                {AccidentalSymbol.ArrowUp, .25},
                {AccidentalSymbol.ArrowDown, -.25},
                {AccidentalSymbol.Other, 0},
            };
        /// <summary>
        /// Caches the reverse lookup per offset, including a null result for offsets that have no
        /// symbol, so the table scan runs once per distinct value.
        /// </summary>
        private static readonly ConcurrentDictionary<double, AccidentalSymbol?> _accidentalMap = new ();

        /// <summary>
        /// Null, empty or whitespace input yields null rather than Other, so callers can tell a
        /// missing accidental from an unrecognised one.
        /// </summary>
        public static AccidentalSymbol? FromString(string str) 
            => string.IsNullOrWhiteSpace(str) ? null : ParseString(str);

        /// <summary>
        /// Keeps entries whose offset differs from the argument by less than double.Epsilon, which
        /// in practice means exact equality, and takes the first one in the table's enumeration. An
        /// offset with no symbol, such as 0.3, caches null and returns def. Because def is applied
        /// after the cache, each caller still gets its own default on later calls.
        /// </summary>
        public static AccidentalSymbol FromSemitones(double semitones, AccidentalSymbol def = AccidentalSymbol.None) 
            => _accidentalMap.GetOrAdd(
                semitones,
                st => _accidentalSemitones
                    .Where(kv => Math.Abs(semitones - kv.Value) < double.Epsilon)
                    .Select(kv => kv.Key).ToList() is {} accidentals && accidentals.Any() 
                    ? accidentals.First() 
                    : null
                ) ?? def;
        /// <summary>
        /// Hyphens become underscores and the text is title-cased before Enum.TryParse, which
        /// matches case-sensitively here. A string that still matches no member becomes Other
        /// instead of throwing.
        /// </summary>
        public static AccidentalSymbol ParseString(string str) => 
            Enum.TryParse<AccidentalSymbol>(str.Replace("-", "_").ToTitleCase(), out var p) 
                ? p 
                : AccidentalSymbol.Other;

        /// <summary>
        /// A symbol missing from the table yields 0, the same as None.
        /// </summary>
        public static double ToSemitones(this AccidentalSymbol accidentalSymbol)
            => _accidentalSemitones.GetValueOrDefault(accidentalSymbol);

        /// <summary>
        /// None and Natural both mean a major key. Any other symbol must have exactly the name of a
        /// SongKeyMode member, otherwise an ArgumentException is thrown.
        /// </summary>
        public static SongKeyMode ToSongKeyMode(this AccidentalSymbol accidentalSymbol) => accidentalSymbol switch
        {
            _ when accidentalSymbol == AccidentalSymbol.None => SongKeyMode.Major,
            _ when accidentalSymbol == AccidentalSymbol.Natural => SongKeyMode.Major,
            _ when Enum.TryParse<SongKeyMode>(accidentalSymbol.ToString(), out var keymode) => keymode,
            _ => throw new ArgumentException($"Accidental {accidentalSymbol} cannot be converted to a key")
        };

        /// <summary>
        /// Only these five symbols get ASCII spellings; every other one, including FlatFlat and
        /// SharpSharp, comes back as its enum name.
        /// </summary>
        public static string ToUtf8(this AccidentalSymbol accidentalSymbol) => accidentalSymbol switch
        {
            _ when accidentalSymbol == AccidentalSymbol.None => "",
            _ when accidentalSymbol == AccidentalSymbol.Flat => "b",
            _ when accidentalSymbol == AccidentalSymbol.DoubleFlat => "bb",
            _ when accidentalSymbol == AccidentalSymbol.Sharp => "#",
            _ when accidentalSymbol == AccidentalSymbol.DoubleSharp => "##",
            _ => accidentalSymbol.ToString()
        };

        /// <summary>
        /// Five symbols map to glyph strings held in Unicode and None maps to an empty string; the
        /// rest fall back to the enum name.
        /// </summary>
        public static string ToUnicode(this AccidentalSymbol accidentalSymbol) => accidentalSymbol switch
        {
            _ when accidentalSymbol == AccidentalSymbol.Flat => Unicode.AccidentalFlat,
            _ when accidentalSymbol == AccidentalSymbol.Natural => Unicode.AccidentalNatural,
            _ when accidentalSymbol == AccidentalSymbol.Sharp => Unicode.AccidentalSharp,
            _ when accidentalSymbol == AccidentalSymbol.DoubleSlashFlat => Unicode.AccidentalDoubleSlashFlat,
            _ when accidentalSymbol == AccidentalSymbol.DoubleSharp => Unicode.AccidentalDoubleSharp,
            _ when accidentalSymbol == AccidentalSymbol.None => "",
            _ => accidentalSymbol.ToString()
        };
    }
}
