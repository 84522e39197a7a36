// Stand-in for MPUIKit's "MPUIKit" namespace spelling, imported by three game files that use nothing from it.
namespace MPUIKit { internal static class NamespaceMarker { } }
