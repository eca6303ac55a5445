/*
 * Adds no members to MeiXml, so an mRpt element carries only what the base type holds.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMRpt : MeiXml
    {

    }
}
