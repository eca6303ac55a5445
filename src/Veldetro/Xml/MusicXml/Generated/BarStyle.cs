using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // The bar-style element indicates the graphical representation of a bar line.
    // <li>“regular” a plain single bar line
    // <li>“dotted” a dotted bar line
    // <li>“dashed” a dashed bar line
    // <li>“heavy” a heavy bar line
    // <li>“light-light” a double thin bar line, equal width
    // <li>“light-heavy” a thin-thick double bar line, with the thick bar line inside
    // <li>“heavy-light” a thick-thin double bar line, with the thick bar line outside
    // <li>“heavy-heavy” a thick-thick double bar line, equal width
    // <li>“tick” a short stroke through the top line
    // <li>“short” a partial-height thin bar line, in the middle of staff
    // <li>“none” no bar line
    public class BarStyle : MXml
    {
        /// <summary>
        /// Value holds one of the keywords listed above as raw text. This class does not reject an
        /// unknown word.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        /// <summary>
        /// This colour belongs to the bar-style mark only, separate from anything set on the
        /// enclosing Barline.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
    }
}
