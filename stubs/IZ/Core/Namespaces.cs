// Stand-in for the maker's IZ framework: namespaces that the project's files import and, so far,
// take nothing from.
namespace IZ.Core.Extensions { internal static class NamespaceMarker { } }
namespace IZ.Core.Logging { internal static class NamespaceMarker { } }
namespace IZ.Core.Serialization { internal static class NamespaceMarker { } }
namespace IZ.Core.IO { internal static class NamespaceMarker { } }
namespace IZ.Core.Revisions { internal static class NamespaceMarker { } }
namespace IZ.Core.Api.Exec { internal static class NamespaceMarker { } }
namespace IZ.Core.Data.Validation { internal static class NamespaceMarker { } }
namespace IZ.Core.Data.Indexing { internal static class NamespaceMarker { } }
namespace IZ.Core.Identity { internal static class NamespaceMarker { } }
namespace IZ.Core.Queries.Data { internal static class NamespaceMarker { } }
namespace IZ.Core.Random { internal static class NamespaceMarker { } }
namespace IZ.Core.Tasks { internal static class NamespaceMarker { } }
namespace IZ.Core.Responsive { internal static class NamespaceMarker { } }
namespace IZ.Core.Ui.Multiplayer { internal static class NamespaceMarker { } }
namespace IZ.Core.Ui.Multiplayer.States { internal static class NamespaceMarker { } }
namespace IZ.Core.Ui.Multiplayer.Synchronization { internal static class NamespaceMarker { } }
namespace IZ.Core.Ui.Theming { internal static class NamespaceMarker { } }
namespace ZCore.Data { internal static class NamespaceMarker { } }
namespace ZCore.Auth { internal static class NamespaceMarker { } }
namespace IZ.Core.Api.Results { internal static class NamespaceMarker { } }
namespace IZ.Core.Auth.Data { internal static class NamespaceMarker { } }
namespace IZ.Core.Requests { internal static class NamespaceMarker { } }
