/*
 * Abstract layer adding a print-object flag, default and relative x/y offsets and a number string
 * to the font and color properties inherited from Font.
 */
using Veldetro.Xml.MusicXml.Interfaces;

namespace Veldetro.Xml.MusicXml.BaseClasses;



public abstract class Positionable: Font, IPosition
{
    public bool? PrintObject { get; set; }
    public decimal? DefaultX { get; set; }
    public decimal? DefaultY { get; set; }
    public decimal? RelativeX { get; set; }
    public decimal? RelativeY { get; set; }

    public string? Number { get; set; }
}
