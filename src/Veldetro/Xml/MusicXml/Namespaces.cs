// Namespaces that generated files import and, so far, take nothing from.
namespace Veldetro.Xml.MusicXml.Validation { internal static class NamespaceMarker { } }
namespace Veldetro.Xml.MusicXml.Helpers { internal static class NamespaceMarker { } }
namespace Veldetro.Xml.MusicXml.Constants { internal static class NamespaceMarker { } }
