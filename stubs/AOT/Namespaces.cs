// Stand-in for Unity's AOT attributes (namespace AOT), which can't be had here: the namespace the
// project's files import and, so far, take nothing from.
namespace AOT { internal static class NamespaceMarker { } }
