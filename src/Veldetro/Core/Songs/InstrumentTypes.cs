/*
 * Maps instrument types to their clef choices and broader categories, and turns free-text
 * instrument names into an InstrumentType. CategoryMap is a fixed static lookup that
 * ToInstrumentCategory reads. FromString lowercases the name and tests keyword substrings in a
 * fixed order, so the first keyword found wins. If no keyword matches, it tries a case-insensitive
 * parse of the enum name, then returns the caller's default.
 */
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs;

public static class InstrumentTypes
{
    #region Collective

    /// <summary>
    /// Every instrument type gets the same two clefs because the switch has only a default branch;
    /// each call builds a new list, so callers can change it without affecting other callers.
    /// </summary>
    public static List<ClefSign> GetClefOptions(this InstrumentType instrumentType)
    {
        switch (instrumentType)
        {
            default:
                return new List<ClefSign> { ClefSign.Treble, ClefSign.Bass };
        }
    }


    /// <summary>
    /// Several types share a category, for example Trumpet and Tuba both map to Brass; Harpsichord
    /// is grouped under Piano and Accordion under Reed.
    /// </summary>
    private static readonly Dictionary<InstrumentType, InstrumentCategory> CategoryMap = new()
    {
        [InstrumentType.Piano] = InstrumentCategory.Piano,
        [InstrumentType.Organ] = InstrumentCategory.Organ,

        [InstrumentType.Guitar] = InstrumentCategory.Guitar,
        [InstrumentType.Bass] = InstrumentCategory.Bass,
        [InstrumentType.Drum] = InstrumentCategory.Percussion,

        [InstrumentType.Trumpet] = InstrumentCategory.Brass,
        [InstrumentType.Trombone] = InstrumentCategory.Brass,
        [InstrumentType.Tuba] = InstrumentCategory.Brass,
        [InstrumentType.FrenchHorn] = InstrumentCategory.Brass,
        [InstrumentType.Horn] = InstrumentCategory.Brass,

        [InstrumentType.Saxophone] = InstrumentCategory.Reed,
        [InstrumentType.Oboe] = InstrumentCategory.Reed,
        [InstrumentType.EnglishHorn] = InstrumentCategory.Reed,
        [InstrumentType.Bassoon] = InstrumentCategory.Reed,
        [InstrumentType.Clarinet] = InstrumentCategory.Reed,
        [InstrumentType.Harmonica] = InstrumentCategory.Reed,

        [InstrumentType.Piccolo] = InstrumentCategory.Woodwind,
        [InstrumentType.Flute] = InstrumentCategory.Woodwind,
        [InstrumentType.Recorder] = InstrumentCategory.Woodwind,
        [InstrumentType.Whistle] = InstrumentCategory.Woodwind,
        [InstrumentType.Ocarina] = InstrumentCategory.Woodwind,
        [InstrumentType.Bagpipe] = InstrumentCategory.Woodwind,

        [InstrumentType.Viola] = InstrumentCategory.Strings,
        [InstrumentType.Violin] = InstrumentCategory.Strings,
        [InstrumentType.Cello] = InstrumentCategory.Strings,
        [InstrumentType.Harp] = InstrumentCategory.Strings,
        [InstrumentType.Fiddle] = InstrumentCategory.Strings,

        [InstrumentType.Harpsichord] = InstrumentCategory.Piano,
        [InstrumentType.Accordion] = InstrumentCategory.Reed,
        [InstrumentType.Banjo] = InstrumentCategory.PluckedStrings,
        [InstrumentType.Xylophone] = InstrumentCategory.Percussion,
        [InstrumentType.Pad] = InstrumentCategory.Synth,
        [InstrumentType.Voice] = InstrumentCategory.Vocal,
        [InstrumentType.Unknown] = InstrumentCategory.Unknown
    };

    public static InstrumentCategory ToInstrumentCategory(this InstrumentType instrumentType)
    {
        // A type with no map entry yields Unknown instead of throwing, so an enum member added
        // without an entry here is reported as Unknown.
        return CategoryMap.GetValueOrDefault(instrumentType, InstrumentCategory.Unknown);
    }

    public static InstrumentType FromString(string name, InstrumentType def = InstrumentType.Unknown)
    {
        // Null returns the default before ToLower is called, which would otherwise throw.
        if (name == null)
        {
            return def;
        }

        // Matching is by substring on the lowered text, so "Acoustic Guitar 2" returns Guitar and
        // "Bass Guitar" also returns Guitar, because "bass" is never tested as a keyword.
        var lower = name.ToLower();
        if (lower.Contains("piano") || lower.Contains("klavier"))
        {
            return InstrumentType.Piano;
        }

        if (lower.Contains("organ"))
        {
            return InstrumentType.Organ;
        }

        if (lower.Contains("voice") || lower.Contains("choir"))
        {
            return InstrumentType.Voice;
        }

        if (lower.Contains("guitar"))
        {
            return InstrumentType.Guitar;
        }

        if (lower.Contains("drum"))
        {
            return InstrumentType.Drum;
        }

        if (lower.Contains("oboe"))
        {
            return InstrumentType.Oboe;
        }

        if (lower.Contains("clarinet"))
        {
            return InstrumentType.Clarinet;
        }

        if (lower.Contains("bassoon"))
        {
            return InstrumentType.Bassoon;
        }

        // The two compound horn names must be tested before the generic "horn" check further down;
        // otherwise "French Horn" would return Horn.
        if (lower.Contains("english horn"))
        {
            return InstrumentType.EnglishHorn;
        }

        if (lower.Contains("french horn"))
        {
            return InstrumentType.FrenchHorn;
        }

        if (lower.Contains("viola"))
        {
            return InstrumentType.Viola;
        }

        if (lower.Contains("violin"))
        {
            return InstrumentType.Violin;
        }

        // "harp" also matches "harpsichord", so Harpsichord must be tested before the plain
        // "harp" check.
        if (lower.Contains("harpsichord"))
        {
            return InstrumentType.Harpsichord;
        }

        if (lower.Contains("harp"))
        {
            return InstrumentType.Harp;
        }

        if (lower.Contains("cello"))
        {
            return InstrumentType.Cello;
        }

        if (lower.Contains("flute"))
        {
            return InstrumentType.Flute;
        }

        if (lower.Contains("tuba"))
        {
            return InstrumentType.Tuba;
        }

        if (lower.Contains("trombone"))
        {
            return InstrumentType.Trombone;
        }

        if (lower.Contains("trumpet"))
        {
            return InstrumentType.Trumpet;
        }

        // Only horn names not caught by the compound checks above reach this branch, for example
        // "Horn in F".
        if (lower.Contains("horn"))
        {
            return InstrumentType.Horn;
        }

        if (lower.Contains("piccolo"))
        {
            return InstrumentType.Piccolo;
        }

        // The short keyword catches both "Alto Sax" and "Saxophone".
        if (lower.Contains("sax"))
        {
            return InstrumentType.Saxophone;
        }

        // This runs on the original string, not the lowered copy, and ignores case, so "bass" or
        // "OCARINA" resolve to their enum members when no keyword above matched.
        if (Enum.TryParse(name, true, out InstrumentType res))
        {
            return res;
        }

        // Any other name, including an empty string, returns def.
        return def;
    }

    #endregion
}
