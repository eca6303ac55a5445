// Namespaces that files import and that hold nothing yet.
namespace Veldetro.Core.Api { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Api.Results { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Requests { internal static class NamespaceMarker { } }
