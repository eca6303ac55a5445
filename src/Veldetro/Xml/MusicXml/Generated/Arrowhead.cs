/*
 * Empty class, so the presence of the object is its only information.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Arrowhead : MXml
    {
    }
}
