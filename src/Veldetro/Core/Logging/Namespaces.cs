// A namespace that files import and that holds nothing yet.
namespace Veldetro.Core.Logging { internal static class NamespaceMarker { } }
