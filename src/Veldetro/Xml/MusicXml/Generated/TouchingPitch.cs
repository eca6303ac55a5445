/*
 * Declares an MXml element type with no attributes or child content.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class TouchingPitch : MXml {

    }
}
