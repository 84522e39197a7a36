// Stand-in for DOTween's DG.Tweening.Core.Enums namespace: AIIChip imports it and uses nothing from it, so it
// only holds an internal marker that makes the namespace exist.
namespace DG.Tweening.Core.Enums
{
    internal static class NamespaceMarker { }
}
