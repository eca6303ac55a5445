using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>MIDI channel, program and volume of an instrument; its content is not read.</summary>
public class MidiInstrument : MXml { }
