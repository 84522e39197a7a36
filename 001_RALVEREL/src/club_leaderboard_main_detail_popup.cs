/*
 * Full-screen popup showing one club leaderboard's details. ShowPopup reads club_no, lb_no and
 * record_panel_yn, fixes the layout, allocates a view id and requests the details; the matching
 * detail packet fills the texts, sets up the ranking panel once and turns on the object for the
 * leaderboard's state. For an announced leaderboard the list is filled locally with the reward
 * table, and ranking packets are ignored; in other states they go to the ranking panel. Disabling
 * the popup ends the detail view with the server, and deletion is only confirmed while the
 * leaderboard is announced.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Localization;
using static RALVEREL.lcs_base;
using static RALVEREL.lcs_club;

namespace RALVEREL
{
    public class club_leaderboard_main_detail_popup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// -1 until ShowPopup reads the parameters; the ranking panel reads it for its own
        /// requests.
        /// </summary>
        public int club_no { get; private set; } = -1;
        public int lb_no { get; private set; } = 0;
        [SerializeField] private club_leaderboard_main_detail_panel _list_panel = null;
        [SerializeField] private GameObject[] _state_objs = null;
        [SerializeField] private Text _title_text = null;
        [SerializeField] private GameObject _union_info_obj = null;
        [SerializeField] private Text _union_info_text = null;
        [SerializeField] private Text _period_text = null;
        [SerializeField] private Text _tourtype_text = null;
        [SerializeField] private Text _gametype_text = null;
        [SerializeField] private Text _buyin_text = null;
        [SerializeField] private Text _participants_text = null;
        [SerializeField] private RectTransform _information_rt = null;
        [SerializeField] private RectTransform _reward_rt = null;
        [SerializeField] private GameObject _participants_obj = null;
        [SerializeField] private GameObject _bottom_obj = null;
        private int _view_uid = 0;

        /// <summary>
        /// Values are indexes into _state_objs, so the order of those objects must follow this
        /// enum.
        /// </summary>
        enum _e_type
        {
            announced = 0,
            in_progress,
            ended,
            deleted,
            max
        }

        public club_leaderboard_main_detail_popup() : base(PopupController.PopupType.ClubLeaderBoardMainDetail)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            // Zeroes all offsets so the popup fills its parent.
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (!(rt == null))
            {
                rt.SetOffsets(0f, 0f, 0f, 0f);
            }

            club_no = _vParam.GetInt("club_no");
            lb_no = _vParam.GetInt("lb_no");

            // The layout is set before the request goes out, so it does not depend on the reply.
            SetPanel(_vParam.GetBool("record_panel_yn"));

            // A new id for each show; detail packets carrying another id are ignored.
            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_View_Detail_Start_REQ(_view_uid, club_no, lb_no);

            return true;
        }

        /// <summary>
        /// Grows or shrinks the information area by the object's height and moves the reward area's
        /// top edge to sit just below it. Example: with the area 300 high and an 80-high object
        /// being hidden, the area becomes 220 and the reward area's top offset becomes -220.
        /// </summary>
        private void SetActiveInfomationObj(GameObject obj_, bool show_yn_)
        {
            float height = obj_.GetComponent<RectTransform>().sizeDelta.y;

            if(false == show_yn_)
            {
                height *= -1;
            }

            _information_rt.sizeDelta = new Vector2(_information_rt.sizeDelta.x, _information_rt.sizeDelta.y + height);
            _reward_rt.offsetMax = new Vector2(0, -_information_rt.sizeDelta.y);

            obj_.SetActive(show_yn_);
        }

        private void SetPanel(bool record_panel_yn_)
        {
            bool union_yn = LazySingleton<ClubManager>.Instance.IsUnionCreator(club_no);
            // Toggled only when the state actually changes, because every call adds or removes the
            // object's height.
            if(union_yn != _union_info_obj.activeSelf)
            {
                SetActiveInfomationObj(_union_info_obj, union_yn);
            }

            if(record_panel_yn_ != _participants_obj.activeSelf)
            {
                SetActiveInfomationObj(_participants_obj, record_panel_yn_);

                // Without the record panel the reward area's bottom edge is raised by 208 while
                // _bottom_obj is shown; otherwise it reaches the bottom.
                if (false == record_panel_yn_)
                {
                    _reward_rt.offsetMin = new Vector2(0, 208);
                }
                else
                {
                    _reward_rt.offsetMin = Vector2.zero;
                }
            }

            _bottom_obj.SetActive(!record_panel_yn_);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Lets the full-screen animator slide the popup out first, when there is one, and then
        /// closes it.
        /// </summary>
        private IEnumerator ClosePopupRoutine()
        {
            var fs_animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (fs_animator != null)
            {
                yield return StartCoroutine(fs_animator.MoveOutFullScreen());
            }

            ClosePopup();
        }

        public void OnDisable()
        {
            // Tells the server the detail view with the current id has ended.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_View_Detail_End_INFO(_view_uid, club_no);
        }

        public void Draw_P_Club_TLB_Manage_View_Detail_Update_INFO(P_Club_TLB_Manage_View_Detail_Update_INFO pk_)
        {
            if (pk_.view_uid != _view_uid)
                return;

            // The ranking panel is set up only once, using the union flag and state from the first
            // matching detail packet.
            if(false == _list_panel.init_yn)
            {
                _list_panel.InitPanel(pk_.lb_data.is_union, pk_.lb_data.lb_state);
            }

            SetDisp(pk_);
        }

        /// <summary>
        /// Allocating a new id means replies to any earlier detail request are dropped.
        /// </summary>
        public void RefreshPanel()
        {
            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_View_Detail_Start_REQ(_view_uid, club_no, lb_no);
        }

        public void Draw_P_Club_TLB_Manage_View_Ranking_Update_INFO(P_Club_TLB_Manage_View_Ranking_Update_INFO pk_)
        {
            // While the announced state is shown, the list holds the reward table built in
            // SetDisp, so live ranking packets are not applied.
            if(_state_objs[(int)_e_type.announced].activeSelf)
            {
                return;
            }

            _list_panel.Draw_P_Club_TLB_Manage_View_Ranking_Update_INFO(pk_);
        }

        private void SetDisp(P_Club_TLB_Manage_View_Detail_Update_INFO pk_)
        {
            UIUtil.SetTextWithEllipsis(_title_text, pk_.lb_data.title);

            if (false == pk_.lb_data.is_union)
            {
                _union_info_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_off");
            }
            else
            {
                // For a union leaderboard the text is built from the all-clubs flag, the first
                // selected club's name and the selected club count.
                _union_info_text.text = GlobalFunction.Leaderboard_GetUnionClubs(pk_.lb_data.all_club_at_union, pk_.lb_data.sel_1_club_name, pk_.lb_data.sel_club_cnt);
            }

            _period_text.text = $"{GlobalTimeManager.GetTimeStringYYMMDDDot_Date(pk_.lb_data.start_dt)} ~ {GlobalTimeManager.GetTimeStringYYMMDDDot_Date(pk_.lb_data.end_dt)}";
            _buyin_text.text = $"{GlobalFunction.DisplayCash(club_no, pk_.lb_data.buyin_start)} ~ {GlobalFunction.DisplayCash(club_no, pk_.lb_data.buyin_end)}";
            _participants_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_autostart_players"), GlobalFunction.DisplayNumerical(pk_.lb_data.joined_player_cnt));
            _tourtype_text.text = ModuleGameType.ToTourTypeString(pk_.lb_data.tour_ty);
            _gametype_text.text = ModuleGameType.GetLeaderboardGameStrings(pk_.lb_data.game_list);

            // Any state outside the four listed cases is shown as announced.
            _e_type lb_type = _e_type.announced;
            switch(pk_.lb_data.lb_state)
            {
                case _e_leaderboard_state.announced:     lb_type = _e_type.announced; break;
                case _e_leaderboard_state.in_progress:   lb_type = _e_type.in_progress; break;
                case _e_leaderboard_state.ended:         lb_type = _e_type.ended; break;
                case _e_leaderboard_state.deleted:       lb_type = _e_type.deleted; break;
            }

            for (int i = 0; _state_objs.Length > i; ++i)
            {
                _state_objs[i].SetActive(i == (int)lb_type);
            }

            if (_e_type.announced == lb_type)
            {
                // Turns each reward definition into a rank row, with rank i+1. For membership
                // rewards the stored gp_no is looked up and replaced by the membership's days and
                // grade; other rewards are copied unchanged. Example: a membership reward at
                // position 2 becomes rank 3 showing that membership's days.
                List<P_Club_TLB_Rank> datas = new List<P_Club_TLB_Rank>();
                for (int i = 0; i < pk_.datas.Count; i++)
                {
                    P_Club_TLB_Rank rank_data = new P_Club_TLB_Rank();
                    
                    if(_e_currency.membership == pk_.datas[i].reward_ty)
                    {
                        var membership_data = DataManager.SendMembership.GetByGpNo((int)pk_.datas[i].reward_amount);

                        rank_data.rank = i + 1;
                        rank_data.reward_ty = pk_.datas[i].reward_ty;
                        rank_data.reward_amount = membership_data.day;
                        rank_data.reward_txt = pk_.datas[i].reward_txt;
                        rank_data.reward_grade = membership_data.grade;
                    }
                    else
                    {
                        rank_data.rank = i + 1;
                        rank_data.reward_ty = pk_.datas[i].reward_ty;
                        rank_data.reward_amount = pk_.datas[i].reward_amount;
                        rank_data.reward_txt = pk_.datas[i].reward_txt;
                    }
                    
                    datas.Add(rank_data);
                }
                // The whole table goes in as one page starting at index 0, with the count as the
                // total.
                _list_panel.SetScroll(0, datas.Count, 0, ref datas);
            }
        }

        /// <summary>
        /// Only Yes shows the network wait UI and sends the delete request; any other button does
        /// nothing.
        /// </summary>
        public void callback_Delete(E_BUTTON_TYPE returnCode_, object callback_data_)
        {
            if (E_BUTTON_TYPE.Yes == returnCode_)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name, NetworkWaitPopup.EType.None);
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_Del_REQ(club_no, lb_no);
            }
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        /// <summary>
        /// Deletion is offered only while the leaderboard is announced; in any other state an
        /// OK-only message is shown instead.
        /// </summary>
        public void OnClickDelete()
        {
            if (_state_objs[(int)_e_type.announced].activeSelf)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_delete_leaderboard")
                    , LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_delete_leaderboard_announced").ParceNewLine()
                    , LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), callback_Delete);
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_delete_leaderboard")
                    , LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_delete_leaderboard_progress").ParceNewLine()
                    , LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"));
            }
        }

        /// <summary>
        /// Shows the wait UI and requests the leaderboard's manage data for editing.
        /// </summary>
        public void OnClickEdit()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name, NetworkWaitPopup.EType.None);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_View_REQ(club_no, lb_no);
        }
    }
}
