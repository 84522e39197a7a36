/*
 * Shows a countdown to match start. A transform spins one full turn per second and loops once for
 * each second left, as computed from the server time parameter. Each completed turn recomputes and
 * redraws the remaining seconds. When the loops finish, the popup closes, and closing kills the
 * tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 시합 시작전 표시
    /// </summary>
    public class MessageNotice_PreStart_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private Transform _rotTrans;
        [SerializeField]
        private Text _msg_text;

        [SerializeField]
        private Ease _rotEase;

        public MessageNotice_PreStart_Popup() : base(PopupController.PopupType.MessageNotice_PreStart)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        // 서버 시간 저장용
        private long _sv_time = 0;
        // 회전 트윈
        private Tweener _rotTween;

        public override bool ShowPopup()
        {
            PageController pageCont = GameUIManager.Instance.GetPageUI();
            if (pageCont != null && App.IsHorizontal() == false)
            {
                var display_info = DataManager.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
                if (display_info != null)
                {
                    var rectTransform = transform.GetComponent<RectTransform>();
                    if (rectTransform != null)
                    {
                        // Left, Bottom, Right, Top(-) 순서
                        rectTransform.SetOffsets(0, pageCont.ISLobbyLayoutActive() ? 0 : -display_info._multi_tab_height, 0, 0);
                    }

                }
            }

            // Stored so that each step recomputes the remaining time from the clock instead of
            // decrementing a counter.
            _sv_time = _vParam.GetLong("sv_time");

            int timer = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, GlobalTimeManager.ToLocalTime(_sv_time, true));

            // Turns the transform a full 360 degrees backwards each second. The loop count equals
            // the remaining seconds, and each finished loop refreshes the text.
            _rotTween = _rotTrans
                        .DORotate(Vector3.back * 360f, 1f, RotateMode.FastBeyond360)
                        .SetEase(_rotEase)
                        .SetLoops(timer)
                        .OnStepComplete(SetContents)
                        .OnComplete(() => ClosePopup());
            // Draws the number at once, so it shows before the first turn ends.
            SetContents();

            return true;
        }

        /// <summary>
        /// 경기 시작 남은 시간 표시
        /// </summary>
        private void SetContents()
        {
            int timer = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, GlobalTimeManager.ToLocalTime(_sv_time, true));
            _msg_text.text = $"{timer}";
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);

            // Closing can come from the tween's own completion or from the close button; the null
            // check and reset keep a second close from touching a killed tween.
            if (_rotTween != null)
            {
                _rotTween.Kill();
                _rotTween = null;
            }
        }

        public override void OnClickClose()
        {
            base.OnClickClose();
            // Plays the click sound and then closes, which also stops the spin.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
    }
}
