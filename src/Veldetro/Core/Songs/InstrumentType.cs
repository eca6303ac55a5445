/*
 * Names the instruments a user's skills are kept for, and broader families of instrument; Unknown
 * comes first in each, so it is the zero value and default of both enums.
 */
namespace Veldetro.Core.Songs;

public enum InstrumentType
{
    Unknown,
    Piano,
    Organ,
    Harpsichord,
    Accordion,
    Guitar,
    Bass,
    Banjo,
    Drum,
    Xylophone,
    Trumpet,
    Trombone,
    Tuba,
    FrenchHorn,
    Horn,
    Saxophone,
    Oboe,
    EnglishHorn,
    Bassoon,
    Clarinet,
    Harmonica,
    Piccolo,
    Flute,
    Recorder,
    Whistle,
    Ocarina,
    Bagpipe,
    Viola,
    Violin,
    Cello,
    Harp,
    Fiddle,
    Pad,
    Voice
}

public enum InstrumentCategory
{
    Unknown,
    Piano,
    Organ,
    Guitar,
    Bass,
    Percussion,
    Brass,
    Reed,
    Woodwind,
    Strings,
    PluckedStrings,
    Synth,
    Vocal
}
