/*
 * Holds the XLink attributes of an opus reference, each mapped by its prefixed name such as
 * xlink:href. All six properties are plain strings with no defaults applied, so an unset actuate,
 * show or type stays null rather than taking the value the ApiDocs text gives as default.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Serialization; using MessagePack;using IZ.Core.Logging;using IZ.Core.Data.Attributes;using IZ.Core.Extensions; using System; using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
	public partial class OpusReference : MXml
	{
		/// <summary>
		/// XlinkHref is stored as text only, and this class does not resolve, load or check the
		/// resource it names.
		/// </summary>
		[MusicXmlAttribute("xlink:href")]
		[ApiDocs("The href attribute provides the data that allows an application to find a remote resource or resource fragment. See the <a href='https://www.w3.org/TR/xlink11/#link-locators'>definition in the XML Linking Language recommendation</a>.")]
		public string XlinkHref { get; set; }
		/// <summary>
		/// Unset stays null here, not onRequest, so any default must be applied by the reader.
		/// </summary>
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
		/// <summary>
		/// Although the ApiDocs text says this value is fixed, the property accepts any string and
		/// has no initializer.
		/// </summary>
		[MusicXmlAttribute("xlink:type")]
		[ApiDocs("The type attribute identifies XLink element types. In MusicXML, the value is always simple. See the <a href='https://www.w3.org/TR/xlink11/#link-types'>definition in the XML Linking Language recommendation</a>.")]
		public string XlinkType { get; set; }
	}
}
