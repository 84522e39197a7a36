/*
 * Names the kinds of text component a localized element can use, and an interface exposing its
 * key.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Localization
{
    public enum TextType
    {
        None,
        UiText,
        MeshText,
        TextMeshPro,
    }

    public interface IUILocalization
    {
        string LocKey { get; }
    }
}
