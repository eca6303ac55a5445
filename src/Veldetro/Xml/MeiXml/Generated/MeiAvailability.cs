/*
 * Pairs one distributor child with any number of useRestrict children; the list starts empty,
 * while Distributor stays null until assigned.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiAvailability : MeiXml
    {
        [MusicXmlContent("distributor")]
        public MeiDistributor Distributor { get; set; }

        [MusicXmlContent("useRestrict")]
        public List<MeiUseRestrict> UseRestrict { get; set; } = new List<MeiUseRestrict>();
    }
}
