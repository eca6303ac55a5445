/*
 * Holds one part-link element: six XLink attributes and two child lists, for instrument-link and
 * group-link entries. Each property carries the XML name it maps to in its MusicXmlAttribute or
 * MusicXmlContent tag, with ApiDocs text beside it. The class derives from MXml and adds no
 * behaviour of its own.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PartLink : MXml {
        /// <summary>
        /// All six xlink properties are unchecked strings, kept exactly as given. Unset ones stay
        /// null, so defaults named in the docs text, such as onRequest or replace, are not filled
        /// in here and must be applied by whoever reads the values.
        /// </summary>
        [MusicXmlAttribute("xlink:href")]
        [ApiDocs("The href attribute provides the data that allows an application to find a remote resource or resource fragment. See the <a href='https://www.w3.org/TR/xlink11/#link-locators'>definition in the XML Linking Language recommendation</a>.")]
        public string XlinkHref { get; set; }
        [MusicXmlAttribute("xlink:actuate")]
        [ApiDocs("The actuate attribute is used to communicate the desired timing of traversal from the starting resource to the ending resource. The default value is onRequest. See the <a href='https://www.w3.org/TR/xlink11/#link-behaviors'>definition in the XML Linking Language recommendation</a>.")]
        public string XlinkActuate { get; set; }
        [MusicXmlAttribute("xlink:role")]
        [ApiDocs("The role attribute indicates a property of the link. See the <a href='https://www.w3.org/TR/xlink11/#link-semantics'>definition in the XML Linking Language recommendation</a>.")]
        public string XlinkRole { get; set; }
        [MusicXmlAttribute("xlink:show")]
        [ApiDocs("The show attribute is used to communicate the desired presentation of the ending resource on traversal from the starting resource. The default value is replace. See the <a href='https://www.w3.org/TR/xlink11/#link-behaviors'>definition in the XML Linking Language recommendation</a>.")]
        public string XlinkShow { get; set; }
        [MusicXmlAttribute("xlink:title")]
        [ApiDocs("The title attribute describes the meaning of a link or resource in a human-readable fashion. See the <a href='https://www.w3.org/TR/xlink11/#link-semantics'>definition in the XML Linking Language recommendation</a>.")]
        public string XlinkTitle { get; set; }
        [MusicXmlAttribute("xlink:type")]
        [ApiDocs("The type attribute identifies XLink element types. In MusicXML, the value is always simple. See the <a href='https://www.w3.org/TR/xlink11/#link-types'>definition in the XML Linking Language recommendation</a>.")]
        public string XlinkType { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so code can add to them or loop over them
        /// without a null check. An element with no links leaves them empty unless a caller assigns
        /// null.
        /// </summary>
        [MusicXmlContent("instrument-link")] public List<InstrumentLink> InstrumentLink { get; set; } = new List<InstrumentLink>();
        [MusicXmlContent("group-link")] public List<GroupLink> GroupLink { get; set; } = new List<GroupLink>();
    }
}
