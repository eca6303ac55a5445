/*
 * Holds the count of staff lines as element text; unset, it reads 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class StaffLines : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }

    }
}
