/*
 * Shows a packet-delay wait overlay that counts overlapping requests: each ShowPopup raises the
 * count and each HidePopup lowers it. The overlay is cleared once the count reaches zero or below.
 * The visible part appears only after 0.6 seconds, so short waits show nothing. For in-app
 * purchase waits, returning from pause starts a 180-second timer that shows a notice and clears
 * the overlay. The overlay is also cleared whenever the top-most loading popup is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    using RALVEREL.Rum;

    public class NetworkWaitPopup : MonoBehaviour
    {
        [SerializeField] private GameObject _show_obj = null;
        [SerializeField] private GameObject _debug_obj = null;
        [SerializeField] private Text _content_text = null;

        public enum EType
        {
            None,
            IapPurchase,
        }

        private int _req_cnt;
        private Coroutine _coroutine_obj;

        private EType _popupType;
        private Coroutine _coroutineAutoClose;

        /// <summary>
        /// Stretches to fill its parent and starts hidden with a zero count.
        /// </summary>
        private void Awake()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if(rect != null) {
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);
            }

            Clear();
        }
        /// <summary>
        /// Opening and closing are logged as popup events each time the object is enabled or
        /// disabled.
        /// </summary>
        private void OnEnable() 
        {
            RumHelper.WriteInfo(RumLogData.Create_Popup("NetworkWaitPopup", Popup.Event.Open, EventState.Succeeded));
        }

        private void OnDisable() 
        {
            RumHelper.WriteInfo(RumLogData.Create_Popup("NetworkWaitPopup", Popup.Event.Close, EventState.Succeeded));
        }
        public bool ShowPopup(string msg, EType popupType)
        {
            // The latest caller's type replaces any earlier one and decides how ApplicationPause
            // behaves.
            _popupType = popupType;

            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            _content_text.text = msg + " packet delay.";
            _req_cnt += 1;

            // Only the first of overlapping requests starts the delay timer; later ones just
            // update the text and raise the count.
            if (_coroutine_obj == null)
            {
                _coroutine_obj = StartCoroutine(OnCoroutine());
            }
            return true;
        }

        public void ApplicationPause(bool pauseYn)
        {

            if(_popupType == EType.None)
            {
                return;
            }
            else if(_popupType == EType.IapPurchase)
            {
                // A running purchase timer is stopped on both pause and resume, and restarted only
                // on resume, so the 180 seconds count from the last resume.
                StopCoroutineAutoClose();

                if(!pauseYn)
                {
                    _coroutineAutoClose = StartCoroutine(OnCoroutineAutoCloseIapPurchase());
                }
            }
        }

        public void HidePopup()
        {
            // For example, two ShowPopup calls followed by one HidePopup leave the count at 1, so
            // the overlay stays; a second HidePopup reaches 0 and clears it. An extra call at 0
            // goes to -1, which also clears.
            if (0 >= --_req_cnt)
            {
                Clear();
            }
        }

        private void StopCoroutineAutoClose()
        {
            if (_coroutineAutoClose != null)
            {
                StopCoroutine(_coroutineAutoClose);
                _coroutineAutoClose = null;
            }
        }

        /// <summary>
        /// Resets the count, stops both timers and hides the object. Deactivating the object also
        /// ends any coroutine still running on it.
        /// </summary>
        public void Clear()
        {
            _req_cnt = 0;

            if (_coroutine_obj != null)
            {
                StopCoroutine(_coroutine_obj);
                _coroutine_obj = null;
            }

            StopCoroutineAutoClose();

            _show_obj.SetActive(false);
            gameObject.SetActive(false);
        }

        private System.Collections.IEnumerator OnCoroutine()
        {
            yield return new WaitForSeconds(0.6f);
            _show_obj.SetActive(true);
        }

        private System.Collections.IEnumerator OnCoroutineAutoCloseIapPurchase()
        {
            yield return new WaitForSeconds(180);

            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice"), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_purchase_loading_error").ParceNewLine(), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"), "", null, null);
            Clear();
        }

        /// <summary>
        /// Checked every frame: while the top-most loading popup is enabled, this overlay is
        /// cleared so the two are not shown together.
        /// </summary>
        private void LateUpdate()
        {
            // toast message, network 팝업 show 연속 발생시 처리

            if(!FSMonoSingleton<PopupManager>.Instance.IsEnableTopMostLoading())
            {
                return;
            }

            Clear();
        }
    }
}
