// Namespaces that files import and that hold nothing yet.
namespace Veldetro.Core.Api { internal static class NamespaceMarker { } }
