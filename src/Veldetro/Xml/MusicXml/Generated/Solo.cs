/*
 * Empty marker element type with no attributes, text, or members.
 */
namespace Veldetro.Xml.MusicXml.Generated
{
    using Veldetro.Xml.MusicXml.BaseClasses;
    
    public class Solo : MXml
    {
    }
}
