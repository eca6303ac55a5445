/*
 * Abstract layer adding text alignment, decoration, rotation, SMuFL, language and whitespace
 * properties on top of positionable font properties.
 */
using System.Xml;
using Veldetro.Xml.MusicXml.Interfaces;

namespace Veldetro.Xml.MusicXml.BaseClasses;



public abstract class Alignable: Positionable, IAlign, ISmufl, IPosition
{
    public string? Dir { get; set; }
    public string? Enclosure { get; set; }
    public string? Halign { get; set; }
    public string? Valign { get; set; }
    public string? Justify { get; set; }
    public string? LetterSpacing { get; set; }
    public string? LineHeight { get; set; }
    /// <summary>
    /// Decoration line counts are nullable, so an unset value stays distinct from zero.
    /// </summary>
    public ushort? LineThrough { get; set; }
    public decimal? Rotation { get; set; }
    public ushort? Overline { get; set; }
    public ushort? Underline { get; set; }
    public string? Smufl { get; set; }
    public string? XmlLang { get; set; }
    public string? XmlSpace { get; set; }
    public string? Placement { get; set; }

    /// <summary>
    /// The xml:lang and xml:space attributes are matched by their literal names, stored directly
    /// and returned early, so the base loader never sees them; every other attribute goes to the
    /// base.
    /// </summary>
    protected override void LoadAttribute(XmlAttribute attribute)
    {
        if (attribute.Name == "xml:lang")
        {
            this.XmlLang = attribute.Value;
            return;
        }
        if (attribute.Name == "xml:space")
        {
            this.XmlSpace = attribute.Value;
            return;
        }
        base.LoadAttribute(attribute);
    }
}
