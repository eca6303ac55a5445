namespace Veldetro.Xml.MusicXml.Interfaces;

/// <summary>Markers for the attribute groups of the base classes; they declare nothing.</summary>
public interface IAlign { }
public interface ISmufl { }
public interface IPosition { }
public interface IFont { }
public interface IColor { }
