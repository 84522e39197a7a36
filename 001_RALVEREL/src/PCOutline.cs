/*
 * Colors an outline Image with one of two fixed colors, picked by
 * GlobalFunction.IsUsingBlackImage. The object stays active only when App.IsMultiProcess() is
 * true. Awake sets the starting color.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.UI;

public class PCOutline : MonoBehaviour
{
    [SerializeField] private Image _img;

    Color _black_color;
    Color _white_color;
    
    bool _isUsingBlackImage;
    
    void Awake()
    {
        gameObject.SetActive(App.IsMultiProcess());
        _black_color = GlobalFunction.GetColor("1B0E0E");
        _white_color = GlobalFunction.GetColor("241818");
        _isUsingBlackImage = GlobalFunction.IsUsingBlackImage();
        _img.color = _isUsingBlackImage ? _black_color : _white_color;
    }

    private void LateUpdate()
    {
        // The flag is polled every frame, and the color is reassigned only when it changes.
        if (_isUsingBlackImage != GlobalFunction.IsUsingBlackImage())
        {
            _isUsingBlackImage = GlobalFunction.IsUsingBlackImage();
            
            _img.color = _isUsingBlackImage ? _black_color : _white_color;
        }
    }
}
