/*
 * Pairs two Unity Sliders over one shared range into a range picker, with a filler image stretched
 * between the two handles. InitSetting stores the range and values and, when the object is active,
 * SetDisp applies them to both sliders, binds OnChangeSlider and draws the filler. Each later
 * slider change redraws the filler, orders the two values so that the left one is the smaller, and
 * reports them through callback_change_value. The end-drag handlers let callback_end_drag replace
 * the released slider's value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class TwinSliderEx : MonoBehaviour
    {
        #region Variable

        [SerializeField]
        private Slider SliderOne;  // 左スライダーオブジェクトの参照
        [SerializeField]
        private Slider SliderTwo;  // 右スライダーオブジェクトの参照
        [SerializeField]
        private Image Background;  // 背景オブジェクトの参照
        [SerializeField]
        private Image Filler;      // Fillerオブジェクトの参照

        /// <summary>
        /// SetDisp sets this from this object's RectTransform width. DrawFiller adds it to a
        /// handle's local x, which treats that x as centred, to get a distance from an edge.
        /// </summary>
        private float _width;      // 移動幅を半分にしたもの
        [Header("Value")]
        public float _Min = 0;             // スライダーのMin値
        public float _Max = 1;             // スライダーのMax値
        /// <summary> 左スライダーの値 </summary>
        public float _l_value = 0;         // 左スライダーの値
        /// <summary> 右スライダーの値 </summary>
        public float _r_value = 1;         // 右スライダーの値
        /// <summary> 整数スライダー </summary>
        public bool _whole_number = true;  // ステップ値

        private RectTransform _fillerRect;

        [Header("Style")]
        // Appearance (Style)
        [SerializeField]
        private float _fillerMargin;

        // callback: 値の変更
        public OnChangeValue callback_change_value;
        public delegate void OnChangeValue(float l_value_, float r_value_);

        // callback: スライダー操作終了
        public OnEndDrag callback_end_drag;
        /// <summary>
        /// The return value is written back to the slider that was released, so a handler can snap
        /// or clamp it.
        /// </summary>
        public delegate float OnEndDrag(float l_value_);

        #endregion

        #region Unity Function

        private void OnEnable()
        {
        }

        #endregion

        /// <summary> 表示更新 </summary>
        private void SetDisp()
        {
            // 参照の取得
            _fillerRect = Filler.GetComponent<RectTransform>();
            // 移動可能な範囲を幅の半分に
            _width = GetComponent<RectTransform>().sizeDelta.x / 2;
            // SliderOneの最大値と最小値を設定
            SliderOne.onValueChanged.RemoveAllListeners();
            SliderTwo.onValueChanged.RemoveAllListeners();
            // Listeners are off while range and value are assigned, so these assignments cannot
            // call OnChangeSlider with half-applied settings. They are added back afterwards and
            // OnChangeSlider is called once by hand.
            SliderOne.minValue = _Min;
            SliderOne.maxValue = _Max;
            // SliderTwoの最大値と最小値を設定
            SliderTwo.minValue = _Min;
            SliderTwo.maxValue = _Max;
            // 整数部分のみ
            SliderOne.wholeNumbers = _whole_number;
            SliderTwo.wholeNumbers = _whole_number;
            // 現在の値
            SliderOne.value = _l_value;
            // Range and wholeNumbers are set before value so the slider clamps and rounds it. For
            // example, with range 0–10, wholeNumbers on and _l_value 3.6, SliderOne ends at 4.
            SliderTwo.value = _r_value;
            // イベントハンドラを登録
            SliderOne.onValueChanged.AddListener(OnChangeSlider);
            SliderTwo.onValueChanged.AddListener(OnChangeSlider);

            // フィラーを描画する
            OnChangeSlider();
        }

        /// <summary> スライダーの操作 </summary>
        public void OnChangeSlider(float value_ = 0)
        {
            // フィラーを描画する
            DrawFiller(SliderOne.handleRect.localPosition, SliderTwo.handleRect.localPosition);
            // 左右スライダーの値を更新
            _l_value = (( SliderOne.value <= SliderTwo.value ) ? SliderOne.value : SliderTwo.value);
            // Either handle may pass the other. For example, SliderOne at 7 and SliderTwo at 3
            // give _l_value 3 and _r_value 7.
            _r_value = (( SliderOne.value <= SliderTwo.value ) ? SliderTwo.value : SliderOne.value);

            // 変更を外部に通知
            if( callback_change_value != null ) callback_change_value(_l_value, _r_value);
        }
        /// <summary> 左スライダーのドラッグ終了 </summary>
        public void OnEndDragSliderOne()
        {
            if (callback_end_drag != null)
            {
                // Assigning the returned value raises onValueChanged when it differs from the
                // current value, and that redraws the filler through OnChangeSlider.
                float result_value = callback_end_drag(SliderOne.value);
                SliderOne.value = result_value;
            }
        }
        /// <summary> 右スライダーのドラッグ終了 </summary>
        public void OnEndDragSliderTwo()
        {
            if (callback_end_drag != null)
            {
                float result_value = callback_end_drag(SliderTwo.value);
                SliderTwo.value = result_value;
            }
        }


        /// <summary> フィラーを描画する </summary>
        private void DrawFiller(Vector3 _one_pos, Vector3 _two_pos)
        {
            // 参照がないなら抜ける
            if (null == _fillerRect) return;

            // UIは左下原点なので中央原点に直す
            float x1 = Mathf.Abs(_width + (float)_one_pos.x);
            // x1 is SliderOne's distance from the left edge, and x2 is SliderTwo's distance from
            // the right edge.
            float x2 = Mathf.Abs(_width - (float)_two_pos.x);
            var _value1 = MathExtensions.SafeDivide(SliderOne.value  , SliderOne.maxValue, 0);
            var _value2 = MathExtensions.SafeDivide(SliderTwo.value  , SliderTwo.maxValue, 0);
            // A true result means the handles have crossed, so each edge must be bounded by the
            // other handle.
            if (_value1 > _value2)
            {
                // In the crossed case, with _width 100, SliderOne at x 50 and SliderTwo at x -50,
                // x1 and x2 are both 150. That gives offsetMin.x 50 and offsetMax.x -50 before the
                // margin, so the filler spans -50 to 50.
                _fillerRect.offsetMax = new Vector2(-(_width * 2 - x1) + _fillerMargin, 0);
                _fillerRect.offsetMin = new Vector2(_width * 2 - x2 - _fillerMargin, 0);
            }
            else
            {
                // In the normal case, with _width 100, SliderOne at -40 and SliderTwo at 30, x1 is
                // 60 and x2 is 70. The filler's left edge sits 60 in from the left and its right
                // edge 70 in from the right, so it spans -40 to 30.
                _fillerRect.offsetMax = new Vector2(-(x2) + _fillerMargin, 0);
                _fillerRect.offsetMin = new Vector2(x1 - _fillerMargin, 0);
            }
        }

        /// <summary> スライダー初期設定 </summary>
        public void InitSetting( float min_ , float max_ , float left_value_ , float right_value_ , bool whole_number_ = true)
        {
            _Min = min_;
            _Max = max_;
            _l_value = left_value_;
            _r_value = right_value_;
            _whole_number = whole_number_;
            // While the object is inactive, only the fields change and the sliders keep their
            // previous settings. Within this class, SetDisp is called only from here.
            if( this.gameObject.activeSelf ) SetDisp();
        }

        /// <summary> ドラッグの可否 </summary>
        public void SetInteractive(bool interactable_)
        {
            SliderOne.interactable = interactable_;
            SliderTwo.interactable = interactable_;
        }
    }
}
