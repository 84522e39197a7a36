/*
 * Hosts the diamond shop list and a loading overlay that blocks further purchases. ShowPopup fits
 * the popup to its parent, subscribes to the purchase and app-pause signals and fills the item
 * panel. ClosePopup unsubscribes before the base close. Items call ShowLoading(true) when a store
 * purchase starts. The overlay is taken down by a purchase-failure signal, by the app resuming, or
 * after five seconds. IsBraintreeOfPsp exposes a popup parameter that items use to pick the PC
 * checkout.
 */
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Shop_Popup : BasePopupMonoBehaviour
    {
        /////////////////////////////////////////////////////////////////////         
        //                          public variable
        /////////////////////////////////////////////////////////////////////         
        #region public variable      
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                          private variable
        /////////////////////////////////////////////////////////////////////  // '
        #region private variable
        [SerializeField] private Lobby_Shop_Popup_MainPanel _panel;
        [SerializeField] private GameObject _loading_obj;

        /// <summary>
        /// Holds the running overlay timer so it can be stopped; only StopLoadingAni clears it.
        /// </summary>
        private Coroutine _coroutine;
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                           init
        /////////////////////////////////////////////////////////////////////         
        #region init
        public Lobby_Shop_Popup() : base(PopupController.PopupType.Diamond_Shop)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rTransform = this.transform.GetComponent<RectTransform>();
            if (rTransform != null)
            {
                UIUtil.SetOffsets(rTransform, 0f, 0f, 0f, 0f);
            }

            // Signals are connected on every show and disconnected in ClosePopup, so the two calls
            // must stay paired or handlers pile up.
            Set_Signal_Manager(true);
            _panel.InitData();

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            Set_Signal_Manager(false);
            base.ClosePopup(auto_close_);

        }
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                         public, private 
        /////////////////////////////////////////////////////////////////////         
        #region public, private
        /// <summary>
        /// 로딩 에니매이션 중지
        /// </summary>
        private void StopLoadingAni()
        {
            // Hides the overlay even when no timer is running.
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
                _coroutine = null;
            }

            _loading_obj.SetActive(false);
        }

        /// <summary>
        /// 로딩 에니매이션
        /// </summary>
        IEnumerator eLoadingAni()
        {
            _loading_obj.SetActive(true);
            // The overlay hides itself after five seconds if no signal has cleared it first.
            yield return new WaitForSeconds(5f);
            _loading_obj.SetActive(false);
        }
        #endregion

        #region signal event
        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.NoticePurchaseEvent, OnSignal_notice_purchase_event);
            FSSignalService.Connect(init_, FSSignalKeys.NoticeAppPaused, OnSignal_notice_app_paused);
        }

        private void OnSignal_notice_purchase_event(HSVariant vParam)
        {
            // Only a payload carrying a "fail" key hides the overlay. A success notice leaves it
            // up until the timer or a resume ends it.
            if (vParam.IsExistKey("fail"))
            {
                ShowLoading(false);
            }
        }

        private void OnSignal_notice_app_paused(HSVariant vParam)
        {
            // The key is read with exactly this spelling. A false value marks a resume and clears
            // the overlay.
            if (!vParam.GetBool("puase"))
            {
                ShowLoading(false);
            }
        }
        #endregion

        /// <summary>
        /// 로딩 화면 보여줌, 결제기 호출 중 화면이 보이기 전에 구매 진입을 막기 위해
        /// </summary>
        /// <param name="show_yn_"></param>
        public void ShowLoading(bool show_yn_)
        {
            if (show_yn_)
            {
                // Stopping first means a repeated call restarts the five-second window instead of
                // running two timers.
                StopLoadingAni();
                _coroutine = StartCoroutine(eLoadingAni());
            }
            else
            {
                StopLoadingAni();
            }
        }

        public bool IsBraintreeOfPsp()
        {
            // Read from the popup parameters on every call, so it reflects whatever was passed
            // when the popup opened.
            return _vParam.GetBool("isBraintreeOfPsp");
        }

        /// <summary>
        /// ClosePopup
        /// </summary>
        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator fullscreen = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (fullscreen != null)
            {
                yield return StartCoroutine(fullscreen.MoveOutFullScreen());
            }

            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }
        ///////////////////////////////////////////////////////////////////////
        //****************************** define ******************************//
        ///////////////////////////////////////////////////////////////////////
    }
}
