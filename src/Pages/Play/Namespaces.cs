// Namespaces that the play page's files import and take nothing from.
namespace AppBrains { internal static class NamespaceMarker { } }
namespace Lib.Services { internal static class NamespaceMarker { } }
namespace Lib.Loading { internal static class NamespaceMarker { } }
namespace Lib.Options { internal static class NamespaceMarker { } }
namespace Lib.Models { internal static class NamespaceMarker { } }
namespace Lib.UX.Attributes { internal static class NamespaceMarker { } }
namespace Components.Game.Scripting { internal static class NamespaceMarker { } }
namespace Components.Debugging { internal static class NamespaceMarker { } }
namespace Pages.Settings { internal static class NamespaceMarker { } }
namespace Pages.Play.Attempt { internal static class NamespaceMarker { } }
namespace Veldetro.Db.DG.Veldetro.Account.Profile { internal static class NamespaceMarker { } }
namespace Veldetro.Db.Queries { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Grading.Score { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Notation { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Songs.Scores.Probabilities { internal static class NamespaceMarker { } }
namespace Veldetro.Midi.Chords { internal static class NamespaceMarker { } }
namespace Veldetro.Midi.Converting { internal static class NamespaceMarker { } }
