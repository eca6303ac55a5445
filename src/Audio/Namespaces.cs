// Namespaces that files import and that hold nothing yet.
namespace Audio.Unity.Components { internal static class NamespaceMarker { } }
namespace Audio.Unity.Instruments { internal static class NamespaceMarker { } }
namespace Audio.Unity.Scores { internal static class NamespaceMarker { } }
namespace Audio.Unity.Video.Manipulators { internal static class NamespaceMarker { } }
namespace Audio.Wave { internal static class NamespaceMarker { } }
