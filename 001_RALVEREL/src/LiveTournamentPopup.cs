/*
 * Shows one live tournament taken from the popup parameters and lets the player register for it.
 * ShowPopup reads the tour packet and brand number, then shows the registration panel or the
 * completion panel according to the packet's reg_yn. OnClickRegister only sends the register
 * request over the socket and does not change panels. When Draw_P_Live_Tour_Register_RES is given
 * the response, it marks the cached packet as registered and swaps to the completion panel. That
 * cached tour packet is the state both panels read from.
 */
using UnityEngine;
using RALVEREL;
using UnityEngine.UI;
using System;
using SpriteColorCallback = System.Action<UnityEngine.SpriteRenderer, long, UnityEngine.Color>;

namespace RALVEREL
{
    public class LiveTournamentPopup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private LiveTournament_RegistrationPanel _registration_panel;

        [SerializeField]
        private LiveTournament_CompletePanel _complete_panel;

        [SerializeField]
        private Lean.Gui.LeanSnap _lean_snap;

        /// <summary>
        /// Set from the "tour_pk" parameter in ShowPopup and changed in place by
        /// Draw_P_Live_Tour_Register_RES, so later reads see the registered state.
        /// </summary>
        private lcs.P_Passport_Tour _live_tour_pk;

        public LiveTournamentPopup() : base(PopupController.PopupType.Live_Tournament_Registration_Popup)
        {

        }
        #region BasePopupMonoBehaviour
        /// <summary>
        /// 가비지 콜렉트시 불릴함수 <br/>
        /// UnloadPopup이나 ClosePopup함수는 runtime때만 실행되기 때문에<br/>
        /// 팝업 캐쉬수를 조절해서 가비지 콜렉트에도 대응하기 위해 추가
        /// </summary>
        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            // This is a direct cast, so "tour_pk" has to hold an lcs.P_Passport_Tour when the
            // popup is shown, or the cast throws.
            _live_tour_pk = (lcs.P_Passport_Tour)_vParam.GetObject("tour_pk");
            int brand_no_ = _vParam.GetInt("brand_no");

            // Only the panel that matches reg_yn is switched on here. The other is
            // switched off.
            if (_live_tour_pk.reg_yn == true)
            {
                _registration_panel.gameObject.SetActive(false);
                _complete_panel.gameObject.SetActive(true);
                _complete_panel.SetDisplay(_live_tour_pk);
            }
            else
            {
                _complete_panel.gameObject.SetActive(false);
                _registration_panel.gameObject.SetActive(true);
                _registration_panel.SetDisplay(brand_no_, _live_tour_pk);
            }
            
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        #endregion

        public void Draw_P_Live_Tour_Register_RES(lcs_mtt.P_Live_Tour_Register_RES pk_)
        {
            // reg_dt is copied before SetDisplay because the completion panel builds its
            // registration date line from it.
            _live_tour_pk.reg_yn = true;
            _live_tour_pk.reg_dt = pk_.reg_dt;

            _registration_panel.gameObject.SetActive(false);
            _complete_panel.gameObject.SetActive(true);
            _complete_panel.SetDisplay(_live_tour_pk);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // The close button does not call ClosePopup here; it calls the LeanSnap's OnSwipeEnd
            // instead.
            _lean_snap.OnSwipeEnd();
        }

        public void OnClickRegister()
        {
            // Only the tour number is sent; the panels stay as they are until
            // Draw_P_Live_Tour_Register_RES is called.
            LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Register_REQ(_live_tour_pk.live_tour_no);
        }

        public void OnClickContactUs()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowLiveChatPopup(true, "OnClickContactUs");
        }
    }
}
