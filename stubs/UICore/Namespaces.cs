// Stand-in for a UI asset library (UI.Core), which can't be had: namespaces the voice settings tab
// imports and takes nothing from.
namespace UI.Core.Dialog.DialogStack { internal static class NamespaceMarker { } }
namespace UI.Core.Utils { internal static class NamespaceMarker { } }
