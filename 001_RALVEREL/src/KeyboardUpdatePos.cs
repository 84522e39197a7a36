/*
 * Stores a panel, an input field and a top height from the Inspector, plus cached panel layout,
 * keyboard ratio and scale fields.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class KeyboardUpdatePos : UIMonoBehaviour
    {
        [SerializeField]
        Transform _panel;
        [SerializeField]
        InputField _inputField;
        [SerializeField]
        float _topHeight;       

        RectTransform _panelRectTrans;
        Vector2 _panelOffsetMinOriginal;

        float _currentKeyboardHeightRatio;
        float _scale;
    }
}
