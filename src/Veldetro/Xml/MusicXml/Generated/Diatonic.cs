/*
 * Maps one element whose text content becomes a signed integer.
 */
namespace Veldetro.Xml.MusicXml.Generated
{
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Veldetro.Xml.MusicXml.BaseClasses;
    using IZ.Core.Data.Attributes;

    public class Diatonic : MXml
    {
        /// <summary>
        /// Signed int, unlike DegreeValue's uint, so negative text values fit.
        /// </summary>
        [MusicXmlContent("#text")] public int Value { get; set; }
    }
}
