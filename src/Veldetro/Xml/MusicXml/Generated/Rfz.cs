/*
 * An empty MXml subclass that declares no attributes or content of its own.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Rfz : MXml
    {
    }
}
