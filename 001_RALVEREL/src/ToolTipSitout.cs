/*
 * Fades a sit-out tooltip, showing a player's nickname and chip amount, in and out. Show fills the
 * texts and activates the tooltip, while Hide only clears the flag. FixedUpdate moves the canvas
 * alpha toward 1 or 0 and deactivates the object once it has fully faded out.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ToolTipSitout : UIMonoBehaviour
    {
        [SerializeField] private CanvasGroup _fade_canvas;

        [SerializeField] private Text _nickname_text;

        [SerializeField] private Text _chips_text;

        /// <summary>
        /// At 2.87 alpha per second, a full fade takes about 0.35 s.
        /// </summary>
        private float _speed = 2.87f;

        private bool _show;

        //======================================================================
        public void Show(string nick_name_, IInGameChipDispData dispData)
        {
            _nickname_text.text = nick_name_;
            _chips_text.text = dispData.GetString(_chips_text, true, false);
            _show = true;
            SetActive(true);
        }
        public void Hide()
        {
            _show = false;
        }

        private void FixedUpdate()
        {
            if (true == _show)
            {
                if (_fade_canvas.alpha >= 1.0f)
                    return;

                _fade_canvas.alpha = Mathf.Min(1.0f, _fade_canvas.alpha + Time.deltaTime * _speed);
            }
            else
            {
                // The object deactivates on the step after alpha reaches 0.
                if (_fade_canvas.alpha <= 0.0f)
                {
                    SetActive(false);
                    return;
                }
                _fade_canvas.alpha = Mathf.Max(0.0f, _fade_canvas.alpha - Time.deltaTime * _speed);
            }
        }
    }
}
