/*
 * Popup that shows the same tournament statistics and drives MePanel_My_Tournament_Scroll for the
 * list. ShowPopup requests the summary and calls InitScroll, which calls back into SendUpdate for
 * the first list request. Later list requests also come from the scroll through SendUpdate, sized
 * by its page count. The two Draw methods render the summary and list responses. The item buttons
 * set the filter flag sent with every list request.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MePanel_My_Tournament_Popup : BasePopupMonoBehaviour
    {
        #region 

        [SerializeField] Text _played_tournament_text;
        [SerializeField] Text _win_text;
        [SerializeField] Text _in_the_money_text;
        [SerializeField] Text _vpip_per_text;
        [SerializeField] Text _per_per_text;
        [SerializeField] Text _cbet_per_text;
        [SerializeField] Text _n3bet_per_text;
        [SerializeField] Text _wtsd_per_text;
        [SerializeField] Text _wssd_per_text;

        [SerializeField] GameObject[] _show_itm_buttons;

        /// <summary>
        /// Filter flag sent with each list request. Only OnClickItmButton changes it.
        /// </summary>
        private bool _is_item_set;
        #endregion
        [SerializeField] MePanel_My_Tournament_Scroll _my_tournament_scroll;

        public MePanel_My_Tournament_Popup() : base(PopupController.PopupType.My_Tournament_Popup)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            // Base ShowPopup runs first, then the rect is stretched to zero offsets on all sides.
            base.ShowPopup();

            RectTransform p_rect = gameObject.GetComponent<RectTransform>();
            if (object.ReferenceEquals(p_rect, null))
            { }
            else
            {
                UIUtil.SetOffsets(p_rect, 0, 0, 0, 0);
            }

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Pub_Hnd_Hst_Main_REQ();
            // InitScroll sends the first list request through SendUpdate, so both requests leave
            // from here.
            _my_tournament_scroll.InitScroll();
            return true;
        }

        public void SendUpdate(int s_idx_)
        {
            // The row count comes from the scroll, which enlarges it once the view leaves the
            // loaded window.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Pub_Hnd_Hst_List_REQ(_is_item_set, s_idx_, _my_tournament_scroll.GetPageCnt());
        }

        public void Draw_P_Pub_Hnd_Hst_Main_RES(lcs_sys.P_Pub_Hnd_Hst_Main_RES main_pk_)
        {
            _played_tournament_text.text = GlobalFunction.DisplayNumerical(main_pk_.played_cnt);
            // Unlike the played count, the win and item counts use plain ToString.
            _win_text.text = main_pk_.win_cnt.ToString();
            _in_the_money_text.text = main_pk_.itm_cnt.ToString();
            _vpip_per_text.text = $"{main_pk_.vpip_per} %";
            _per_per_text.text = $"{main_pk_.per_per} %";
            _cbet_per_text.text = $"{main_pk_.cbet_per} %";
            _n3bet_per_text.text = $"{main_pk_.n3bet_per} %";
            _wtsd_per_text.text = $"{main_pk_.wtsd_per} %";
            _wssd_per_text.text = $"{main_pk_.wssd_per} %";
        }

        public void Draw_P_Pub_Hnd_Hst_List_RES(lcs_sys.P_Pub_Hnd_Hst_List_RES list_pk_)
        {
            // The scroll merges the batch into its own slot list and refreshes only what changed.
            _my_tournament_scroll.SetDisp(list_pk_.total_cnt, list_pk_.s_idx, list_pk_.datas);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator p_full_screen_animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (p_full_screen_animator != null)
            {             
                // The close waits for the full-screen slide-out to finish when an animator is
                // present. Without one it closes at once.
                yield return StartCoroutine(p_full_screen_animator.MoveOutFullScreen());
            }
            
            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            // Closing always goes through the coroutine, so any slide-out plays first.
            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickItmButton( bool is_itm_active )
        {
            // The buttons follow the click directly. ResetScroll then empties the list and
            // requests index 0 with the new flag.
            _show_itm_buttons[0].SetActive(is_itm_active);
            _show_itm_buttons[1].SetActive(!is_itm_active);
            _is_item_set = is_itm_active;
            _my_tournament_scroll.ResetScroll();
        }
    }
}
