// Stand-in for the maker's IZ framework: namespaces that the project's files import and, so far,
// take nothing from.
namespace IZ.Core.Extensions { internal static class NamespaceMarker { } }
namespace IZ.Core.Logging { internal static class NamespaceMarker { } }
namespace IZ.Core.Serialization { internal static class NamespaceMarker { } }
