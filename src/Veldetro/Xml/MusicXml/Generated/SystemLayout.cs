/*
 * Models a system-layout element by binding each of its four optional children to a typed
 * property. A child that is not present stays null, so readers must check before use.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class SystemLayout : MXml
    {
        [MusicXmlContent("system-margins")]
        public SystemMargins SystemMargins { get; set; }

        [MusicXmlContent("system-distance")]
        public SystemDistance SystemDistance { get; set; }

        [MusicXmlContent("top-system-distance")]
        public TopSystemDistance TopSystemDistance { get; set; }

        [MusicXmlContent("system-dividers")]
        public SystemDividers SystemDividers { get; set; }

    }
}
