/*
 * Abstract MXml base with a required tuning step character and octave, plus an optional alter.
 */
namespace Veldetro.Xml.MusicXml.BaseClasses;

public abstract class Tunable: MXml
{
    public char TuningStep { get; set; }
    public decimal? TuningAlter { get; set; }
    public ushort TuningOctave { get; set; }
}
