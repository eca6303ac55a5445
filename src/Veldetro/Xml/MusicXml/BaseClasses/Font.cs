using Veldetro.Xml.MusicXml.Interfaces;

namespace Veldetro.Xml.MusicXml.BaseClasses;

/// <summary>
/// Font attributes are all strings, so values such as bold or italic are kept exactly as written.
/// </summary>
public class Font : MXml, IFont, IColor
{
    /// <summary>
    /// color
    /// </summary>
    public string? Color { get; set; }

    /// <summary>
    /// font-family
    /// </summary>
    public string? FontFamily { get; set; }

    /// <summary>
    /// font-size
    /// </summary>
    public string? FontSize { get; set; }

    /// <summary>
    /// font-style
    /// </summary>
    public string? FontStyle { get; set; }

    /// <summary>
    /// font-weight
    /// </summary>
    public string? FontWeight { get; set; }
}
