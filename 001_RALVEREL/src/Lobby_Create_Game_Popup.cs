/*
 * A full-screen popup for creating club games that switches between a custom-settings panel and a
 * template-list panel. ShowPopup reads the club number and the union-game flag from the popup
 * parameters and opens on the custom panel. Tab clicks swap which panel is active and pass the
 * club number on. Template-list requests and responses pass through here to the template panel,
 * which holds the paging, the filter and the ring tables chosen for creation. NextCreateGame
 * schedules a creation request for the first chosen ring table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RALVEREL
{
    public class Lobby_Create_Game_Popup : BasePopupMonoBehaviour
    {
        public Lobby_Create_Game_Popup() : base(PopupController.PopupType.ClubCreateGame)
        {
        }
        [SerializeField]
        Lobby_Create_Game_Custom_Panel  _custom_panel;
        [SerializeField]
        Lobby_Create_Game_Templete_Panel    _templete_panel;

        public Lobby_Create_Game_Templete_Panel     get_templete_panel() => _templete_panel;

        /// <summary>
        /// This is -1 until ShowPopup reads club_no from the parameters, and every request built
        /// here sends this value.
        /// </summary>
        int _club_no = -1;

        public override long onGetGCKey() { return 0; }

        public override bool ShowPopup()
        {
            RectTransform rt = this.transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                // Sets all four offsets of the popup's rect to zero before the panels are set up.
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);
            }

            _club_no = _vParam.GetInt("club_no");
            _custom_panel.set_create_union_game(_vParam.GetBool("can_create_union_game"));

            _custom_panel.gameObject.SetActive(true);
            _templete_panel.gameObject.SetActive(false);

            _custom_panel.set_club_no(_club_no);

            return true;
        }

        public void set_create_union_game(int club_no_,bool is_can_create_union_game = false)
        {
            if(this._club_no != club_no_)
            {
                HSDebug.ErrLog(GetType().Name,"set_create_union_game : {0} {1}",this._club_no,club_no_);
                return;
            }
        }
        private IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (animator != null)
                yield return StartCoroutine(animator.MoveOutFullScreen());
            ClosePopup();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// 리스트 재요청
        /// </summary>
        public void SendUpdate(int s_idx_)
        {
            // Asks again for the template list starting at s_idx_, using the panel's current game
            // type and page size, so the response can redraw that page.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Templ_List_REQ(_club_no, _templete_panel.GetTempleteGameType(), s_idx_, _templete_panel.GetPageCnt());
        }

        public void ChangeFilter()
        {
            // Filter changes are only passed on while the template panel is shown, and the same
            // holds for delete results in DeleteTempleteRES.
            if (_templete_panel.gameObject.activeSelf)
            {
                _templete_panel.ChangeFilter();
            }
        }

        public void DeleteTempleteRES()
        {
            if (_templete_panel.gameObject.activeSelf)
            {
                _templete_panel.DeleteCompleteTemplete();
            }
        }

        public void Draw_P_Club_Templ_List_RES(lcs_club.P_Club_Templ_List_RES pk_)
        {
            // Hands the total count, the start index and the page of templates from the response
            // to the panel for drawing.
            _templete_panel.SetDisp(pk_.total_cnt, pk_.s_idx, pk_.list);
        }

        /// <summary>
        /// mtt template 시간조정
        /// </summary>
        /// <param name="start_dt_"></param>
        /// <param name="reg_dt_"></param>
        public void TemplateMTT_TimePickerConfirm(long start_dt_, long reg_dt_)
        {
            _templete_panel.TimePickerConfirm(start_dt_, reg_dt_);
        }

        public bool NextCreateGame()
        {
            // Returns false and starts nothing when there is no template panel or no ring table
            // has been chosen. Otherwise it returns true as soon as the coroutine is scheduled,
            // before any request is sent.
            if(null == _templete_panel)
            {
                return false;
            }

            List<Lobby_Create_Game_Templete_Panel.club_template_base> lists = _templete_panel.RING_CREATE_TABLE_LISTS;
            if(null == lists || lists.Count == 0)
            {
                return false;
            }

            StartCoroutine(CreateGameTemplete());
            return true;
        }

        IEnumerator CreateGameTemplete()
        {
            // The list is read again after the one-second wait. Only its first entry is sent,
            // together with the table count chosen for it.
            yield return new WaitForSeconds(1f);

            Lobby_Create_Game_Templete_Panel.club_template_base data = _templete_panel.RING_CREATE_TABLE_LISTS.First();
            if (null == data)
            {
                yield break;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Ring_Templ_Create_Game_REQ(_club_no, data.DATA.si_no, data.DATA.template_no, data.COUNT);
        }

        public void OnClickCustomTab()
        {
            _custom_panel.gameObject.SetActive(true);
            _custom_panel.set_club_no(_club_no);
            _templete_panel.gameObject.SetActive(false);
        }

        public void OnClickTempleteTab()
        {
            // The template tab always opens on the HO_RING game type.
            ShowTempletePanel(_e_si_no.HO_RING);
        }

        public void ShowTempletePanel(_e_si_no si_no_)
        {
            _custom_panel.gameObject.SetActive(false);
            _templete_panel.gameObject.SetActive(true);
            _templete_panel.InitScroll(_club_no, si_no_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }
    }
}
