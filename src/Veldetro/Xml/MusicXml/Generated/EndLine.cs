/*
 * Adds no members to MXml, so the type alone carries its meaning.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class EndLine : MXml
    {
    }
}
