// Stand-in for Unity's namespaces that the project's files import and take nothing from
// (UnityEngine.UI, Scripting, Serialization, Assertions), and for UnityEngine.Random, which is only aliased.
namespace UnityEngine { public static class Random { } }
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
namespace UnityEngine.Scripting { internal static class NamespaceMarker { } }
namespace UnityEngine.Serialization { internal static class NamespaceMarker { } }
namespace UnityEngine.Assertions { internal static class NamespaceMarker { } }
