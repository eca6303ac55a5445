/*
 * Maps an MEI staffGrp element, keeping its symbol and bar.thru attributes as raw strings
 * alongside its grpSym, staffDef and staffGrp children.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Staff group; staff definitions and nested groups are kept in separate lists.
    /// </summary>
    public class MeiStaffGrp : MeiXml
    {
        [MusicXmlAttribute("symbol")]
        public string SymbolAttr { get; set; }

        [MusicXmlAttribute("bar.thru")]
        public string BarThruAttr { get; set; }

        /// <summary>
        /// A single grpSym child rather than a list.
        /// </summary>
        [MusicXmlContent("grpSym")]
        public MeiGrpSym GrpSym { get; set; }

        [MusicXmlContent("staffDef")]
        public List<MeiStaffDef> StaffDef { get; set; } = new List<MeiStaffDef>();

        /// <summary>
        /// Holds groups of this same type, so staff groups can nest to any depth.
        /// </summary>
        [MusicXmlContent("staffGrp")]
        public List<MeiStaffGrp> StaffGrp { get; set; } = new List<MeiStaffGrp>();
    }
}
