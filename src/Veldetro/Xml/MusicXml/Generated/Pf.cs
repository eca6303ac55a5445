/*
 * Pf derives from MXml and declares no properties, so it carries only what MXml provides.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Pf : MXml {
    }
}
