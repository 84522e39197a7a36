// Stand-in for the JoshH.UI namespace (imported by GetMemberShipWebViewPopup, which uses the global UIGradient).
namespace JoshH.UI { internal static class NamespaceMarker { } }
