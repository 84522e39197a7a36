/*
 * Hosts the club picker for a leaderboard. It reads the club number, the previously chosen clubs
 * and a select-all flag from its parameters, starts the panel's paged load, and sends each page
 * request with the current name filter. The panel reports every selection change back through
 * UpdatePrevSelected, which keeps the selected club list and the select-all checkbox consistent.
 * IsPrevSelected answers what a newly loaded row should show. Confirm hands the result to the
 * create-new leaderboard popup and closes.
 */
using Lean.Gui;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using hs_network;


namespace RALVEREL
{
    public class club_leaderboard_choose_the_club_popup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private club_leaderboard_choose_the_club_panel _list_scroll;
        [SerializeField]
        private GGCheckButton _select_all_clubs_checkbtn;
        [SerializeField]
        private InputField _fiter_inputfield;

        public int club_no { get; private set; } = -1;
        /// <summary>
        /// Club numbers chosen so far, taken from the prev_info parameter. It is created on the
        /// first change if null and holds no duplicates.
        /// </summary>
        private List<int> _selected_clubs;
        /// <summary>
        /// Name of the most recently selected club, passed on at confirm.
        /// </summary>
        string _selected_club_name = "";
        /// <summary>
        /// Filter text used by the current requests; it is empty when the input has fewer than
        /// three characters.
        /// </summary>
        private string _sended_filter_key = "";

        public club_leaderboard_choose_the_club_popup() : base(PopupController.PopupType.ClubLeaderBoardChooseTheClubs)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            club_no = _vParam.GetInt("club_no");
            _selected_clubs = (List<int>)_vParam.GetObject("prev_info");
            _select_all_clubs_checkbtn.SetCheck(_vParam.GetBool("selected_all_clubs"), true);

            // InitScroll runs first so that SendUpdate asks for a nonzero page size.
            _list_scroll.InitScroll();
            _list_scroll.SendUpdate();
            return true;
        }

        public void SendLiveEventList(int s_idx_, int page_size_)
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Template_Select_Clubs_REQ(club_no, s_idx_, page_size_, _sended_filter_key);
        }

        public void Draw_P_Club_TLB_Template_Select_Clubs_RES(lcs_club.P_Club_TLB_Template_Select_Clubs_RES pk_)
        {
            _list_scroll.SetDisp(pk_.total_cnt, pk_.s_idx, pk_.datas);
        }

        /// <summary>
        /// Runs on the panel's per-second signal while no reload is pending. Text under three
        /// characters counts as no filter, so typing the first two letters sends nothing. A reload
        /// from index 0 starts only when the effective filter changes.
        /// </summary>
        public void OnSecTimer()
        {
            string search_name_key = _fiter_inputfield.text;
            if (3 > _fiter_inputfield.text.Length)
                search_name_key = "";
            if (false == string.Equals(_sended_filter_key, search_name_key))
            {
                _sended_filter_key = search_name_key;
                _list_scroll.SendUpdate();
            }
        }

        public bool IsPrevSelected(int club_no_)
        {
            // With select all on, every club reports as selected, whatever the list holds.
            if(_select_all_clubs_checkbtn.IsCheck())
            {
                return true;
            }             
            if (null != _selected_clubs)
            {
                int idx = _selected_clubs.FindIndex(ref_ => ref_ == club_no_);
                if (-1 != idx)
                {
                    return true;
                }
            }
            return false;
        }

        public void UpdatePrevSelected(int club_no_, string selected_club_name_ , bool select_yn_)
        {
            if(_selected_clubs == null)
            {
                _selected_clubs = new List<int>();
            }

            int i = _selected_clubs.FindIndex(ref_ => ref_ == club_no_);
            if (select_yn_)
            {
                if (-1 == i)
                {
                    _selected_clubs.Add(club_no_);
                }
                _selected_club_name = selected_club_name_;
            }
            else
            {
                if (-1 != i)
                {
                    _selected_clubs.RemoveAt(i);
                }
                // Clearing any club turns select all off.
                _select_all_clubs_checkbtn.SetCheck(false, true);
            }

            // With no name filter active, when the selected count reaches the number of loaded rows,
            // "select all" turns itself on. That row count includes placeholders, so this fires only
            // once every row is loaded.
            if (false == _select_all_clubs_checkbtn.IsCheck() && string.IsNullOrEmpty(_sended_filter_key) && _selected_clubs.Count == _list_scroll.GetItemCnt())
            {
                _select_all_clubs_checkbtn.SetCheck(true, true);
            }
        }

        public void OnClickSelectAllClubs()
        {
            _list_scroll.callbackChangeSelectAll(_select_all_clubs_checkbtn.IsCheck());
        }

        public void OnClickConfirm()
        {
            // Without select all, at least one club must be chosen; otherwise a toast is shown and
            // the popup stays open.
            if (false == _select_all_clubs_checkbtn.IsCheck())
            {
                if (null == _selected_clubs || 0 == _selected_clubs.Count)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-201002"));
                    return;
                }
            }
            club_leaderboard_create_new_popup date_filter_popup = (club_leaderboard_create_new_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardCreateNew);
            if (null != date_filter_popup)
            {
                // The create-new popup receives the select-all state, the last selected name and
                // the list by reference. If that popup is not found, the choice is dropped and
                // this popup still closes.
                date_filter_popup.OnChooseTheClubsConfirm(
                    _select_all_clubs_checkbtn.IsCheck(),
                    _selected_club_name,
                    ref _selected_clubs);
            }
            OnClickClose();
        }
    }
}
