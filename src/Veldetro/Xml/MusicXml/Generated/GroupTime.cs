/*
 * Represents an element that declares no attributes, text or children.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    public class GroupTime : MXml
    {
    }
}
