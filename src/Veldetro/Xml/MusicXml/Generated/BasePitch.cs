/*
 * Empty class deriving from MXml, with no properties of its own.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class BasePitch : MXml
    {
    }
}
