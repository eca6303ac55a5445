/*
 * Describes one dashes element, which marks the start, stop or continuation of a dashed line,
 * using optional attributes only. Type says which of these this instance is, and a start and a
 * stop carrying the same Number belong to one line when several lines overlap. DashLength and
 * SpaceLength give the drawn dash pattern as optional decimals.
 */
using System;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Dashes : MXml
    {
        /// <summary>
        /// Type is a plain string, so start, stop and continue are not enforced, and a null Type
        /// means the attribute was omitted.
        /// </summary>
        [MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates if this is the start, stop, or continuation of the dashes.")]
        public string Type { get; set; }

        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// DashLength and SpaceLength are independent decimal? values, so if only one is set, the
        /// other stays null rather than copying it.
        /// </summary>
        [MusicXmlAttribute("dash-length")]
        [IZ.Core.Data.Attributes.ApiDocs("The length of dashes in a dashed line.")]
        public decimal? DashLength { get; set; }

        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Number is uint?, so it cannot be negative. Two overlapping dashed lines would use, for
        /// example, 1 and 2, with each start paired with the stop of the same number.
        /// </summary>
        [MusicXmlAttribute("number")]
        [IZ.Core.Data.Attributes.ApiDocs("Distinguishes multiple dashes when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("space-length")]
        [IZ.Core.Data.Attributes.ApiDocs("The length of spaces in a dashed line.")]
        public decimal? SpaceLength { get; set; }
    }
}
