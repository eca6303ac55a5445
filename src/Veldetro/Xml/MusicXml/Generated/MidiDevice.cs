using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The MIDI device or port of an instrument; its content is not read.</summary>
public class MidiDevice : MXml { }
