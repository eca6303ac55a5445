#pragma warning disable 1591
using System;
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	/// <summary>
	/// MusicXML v4.0
	/// </summary>
	public class Print : Veldetro.Xml.MusicXml.BaseClasses.MXml
	{
		/// <summary>
		/// The page-layout element can define the appearance of each page. It includes a page height and width in tenths, as well as margins that can be specified for both left and right pages or a combination of the two. Some aspects of the page layout may be overridden by the layout specified in the defaults element.
		/// </summary>
		[MusicXmlContent("page-layout")]
		public PageLayout PageLayout { get; set; }


		/// <summary>
		/// The system-layout element contains elements that appear only on the first system of a page. Left and right system margins may also be defined. The system distance is measured from the bottom line of the previous system to the top line of the current system. It is ignored for the first system on a page. The top system distance is measured from the page's top margin to the top line of the first system. It is ignored for all but the first system on a page.<br><br>Sometimes the sum of measure widths in a system may not equal the system width specified by the layout elements due to roundoffs or other errors. The behavior when reading MusicXML files in these cases is application-dependent. For instance, applications may find that the system layout data is more reliable than the sum of the measure widths, and adjust the measures accordingly.
		/// </summary>
		[MusicXmlContent("system-layout")]
		public SystemLayout SystemLayout { get; set; }


		/// <summary>
		/// A measure-layout element indicates how the left edge of the measure is determined. This is used for all but the first measure in a given system.
		/// </summary>
		[MusicXmlContent("measure-layout")]
		public MeasureLayout MeasureLayout { get; set; }


		/// <summary>
		/// The measure-numbering element describes how measure numbers are displayed on this part. Measures with an implicit attribute set to &quot;yes&quot; never display a measure number, regardless of the measure-numbering setting.
		/// </summary>
		[MusicXmlContent("measure-numbering")]
		public MeasureNumbering MeasureNumbering { get; set; }


		/// <summary>
		/// <p>The part-name-display element specifies how a part name is displayed in the midst of a score. It is only displayed once per system, and not displayed for the first system if it is the same as the page-name.</p>
		/// <p>The content type is name-display, which has been simplified to only allow a single system-relative x position offset.</p>
		/// </summary>
		[MusicXmlContent("part-name-display")]
		public PartNameDisplay PartNameDisplay { get; set; }


		/// <summary>
		/// <p>The part-abbreviation-display element specifies how a part abbreviation is displayed in the midst of a score. It is only displayed once per system.</p>
		/// <p>The content type is name-display, which has been simplified to only allow a single system-relative x position offset.</p>
		/// </summary>
		[MusicXmlContent("part-abbreviation-display")]
		public PartAbbreviationDisplay PartAbbreviationDisplay { get; set; }


		/// <summary>
		/// The number of blank pages to insert before the current measure. It is ignored if new-page is not &apos;yes&apos;. These blank pages have no music, but may have text or images specified by the credit element. This is used to allow a combination of pages that are all text, or all text and images, together with pages of music.
		/// </summary>
		[MusicXmlAttribute("blank-page")]
		[ApiDocs("The number of blank pages to insert before the current measure. It is ignored if new-page is not 'yes'. These blank pages have no music, but may have text or images specified by the credit element. This is used to allow a combination of pages that are all text, or all text and images, together with pages of music.")]
		public uint? BlankPage { get; set; }


		/// <summary>
		/// Specifies an ID that is unique to the entire document.
		/// </summary>
		[MusicXmlAttribute("id")]
		[ApiDocs("Specifies an ID that is unique to the entire document.")]
		public string Id { get; set; }


		/// <summary>
		/// Indicates whether to force a page break, or to force the current music onto the same page as the preceding music. Normally this is the first music data within a measure. If used in multi-part music, the attributes should be placed in the same positions within each part, or the results are undefined.
		/// </summary>
		[MusicXmlAttribute("new-page")]
		[ApiDocs("Indicates whether to force a page break, or to force the current music onto the same page as the preceding music. Normally this is the first music data within a measure. If used in multi-part music, the attributes should be placed in the same positions within each part, or the results are undefined.")]
		public bool? NewPage { get; set; }


		/// <summary>
		/// Indicates whether to force a system break, or to force the current music onto the same system as the preceding music. Normally this is the first music data within a measure. If used in multi-part music, the attributes should be placed in the same positions within each part, or the results are undefined.
		/// </summary>
		[MusicXmlAttribute("new-system")]
		[ApiDocs("Indicates whether to force a system break, or to force the current music onto the same system as the preceding music. Normally this is the first music data within a measure. If used in multi-part music, the attributes should be placed in the same positions within each part, or the results are undefined.")]
		public bool? NewSystem { get; set; }


		/// <summary>
		/// Sets the number of a new page. It is ignored if new-page is not &apos;yes&apos;.
		/// </summary>
		[MusicXmlAttribute("page-number")]
		[ApiDocs("Sets the number of a new page. It is ignored if new-page is not 'yes'.")]
		public string PageNumber { get; set; }


		/// <summary>
		/// Specifies spacing between multiple staves in tenths of staff space. Deprecated as of Version 1.1; the staff-layout element should be used instead. If both are present, the staff-layout values take priority.
		/// </summary>
		[MusicXmlAttribute("staff-spacing")]
		[ApiDocs("Specifies spacing between multiple staves in tenths of staff space. Deprecated as of Version 1.1; the staff-layout element should be used instead. If both are present, the staff-layout values take priority.")]
		public decimal? StaffSpacing { get; set; }


		/// <summary>
		/// Unlike the single child elements above, which stay null when absent, staff-layout may
		/// repeat, so it is held as a list. The list starts out empty rather than null, so code can
		/// loop over it or add to it without a null check, and an empty list stands for "no
		/// staff-layout given". The setter is public, though, so the list can still be replaced or
		/// set to null. As the StaffSpacing comment notes, any entries here take priority over the
		/// deprecated staff-spacing attribute when both are present.
		/// </summary>
		[MusicXmlContent("staff-layout")]
		public List<StaffLayout> StaffLayout {get;set;} = new List<StaffLayout>();

	}
}
#pragma warning restore 1591
