// Stand-in for UniTask (Cysharp.Threading.Tasks), which is not served here: namespaces that the
// project's files import and, so far, take nothing from.
namespace Cysharp.Threading.Tasks { internal static class NamespaceMarker { } }
namespace Cysharp.Threading.Tasks.Linq { internal static class NamespaceMarker { } }
