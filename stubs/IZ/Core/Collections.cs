// Stand-in for the maker's IZ framework: a namespace the play page imports and takes nothing from.
namespace IZ.Core.Collections { internal static class NamespaceMarker { } }
