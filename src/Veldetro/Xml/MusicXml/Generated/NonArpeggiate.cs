using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A bracket marking a chord as not arpeggiated; only its presence is read.</summary>
public class NonArpeggiate : MXml { }
