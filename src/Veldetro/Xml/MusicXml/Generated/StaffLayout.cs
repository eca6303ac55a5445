/*
 * Pairs an optional staff-distance child with the staff number it applies to.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class StaffLayout : MXml
    {
        [MusicXmlContent("staff-distance")]
        public StaffDistance StaffDistance { get; set; }

        /// <summary>
        /// Null means staff 1.
        /// </summary>
        [ApiDocs("Refers to staff numbers within the part, from top to bottom on the system. A value of 1 is used if not present."), MusicXmlAttribute("number")]
        public uint? Number { get; set; }

    }
}
