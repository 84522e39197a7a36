// Stand-in for OSA namespaces that game files import without using anything from them: internal markers
// make the namespaces exist.
namespace Com.TheFallenGames.OSA.CustomAdapters.GridView { internal static class NamespaceMarker { } }
namespace Com.TheFallenGames.OSA.Core.Data { internal static class NamespaceMarker { } }
namespace Com.TheFallenGames.OSA.Util { internal static class NamespaceMarker { } }
namespace Com.TheFallenGames.OSA.Data { internal static class NamespaceMarker { } }
namespace Com.TheFallenGames.OSA.Contrib { internal static class NamespaceMarker { } }
namespace Com.TheFallenGames.OSA.Components.VH { internal static class NamespaceMarker { } }
namespace frame8.Logic.Misc.Visual.UI { internal static class NamespaceMarker { } }
