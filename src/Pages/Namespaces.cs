// Namespaces of the project's that the account screens import and take nothing from.
namespace Pages.Play.Dialogs.Alert { internal static class NamespaceMarker { } }
namespace Pages.Play.Dialogs.InstrumentSettings.VisualStudio1 { internal static class NamespaceMarker { } }
namespace Lib.Behaviours.TuneDialog { internal static class NamespaceMarker { } }
namespace Lib.Extensions { internal static class NamespaceMarker { } }
namespace Lib.Game.Listeners { internal static class NamespaceMarker { } }
namespace Lib.Game.Video { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Metronomes { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Sounds { internal static class NamespaceMarker { } }
namespace Veldetro.Core.MultiMedia.Microphones { internal static class NamespaceMarker { } }
namespace Veldetro.Core.MultiMedia.Speakers { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Users.Prefs { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Users.Scores { internal static class NamespaceMarker { } }
namespace Veldetro.Core.Sitemap.WebPages { internal static class NamespaceMarker { } }
