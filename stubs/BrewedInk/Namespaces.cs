// Stand-in for BrewedInk's CSV support (a Unity asset), which can't be had: the namespace the
// lesson seeds import and take nothing from.
namespace BrewedInk.CsvSupport { internal static class NamespaceMarker { } }
