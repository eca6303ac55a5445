/*
 * Declares no members, so an instance carries only what MXml gives it.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class F : MXml
    {
    }
}
