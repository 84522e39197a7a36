/*
 * Draws one row of the template list as either a ring-game row or a tournament row, the latter
 * used for both SNG and MTT, and reports the user's choice back to the template panel. SetDisp
 * fills the row from the template data, restores the table count from the panel's list of chosen
 * ring tables, and calls DispCheck to set which right-hand buttons show. Ring rows add, remove or
 * resize their entry in the panel's list by item index. Tournament rows instead pass a single
 * selected index to the panel. The edit and delete buttons send detail or delete requests using
 * the template number and the club number stored by SetDisp.
 */
using RALVEREL.tour;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Create_Game_Templete_Item : MonoBehaviour
    {
        /// <summary>
        /// ring
        /// </summary>
        #region RING
        [Header("Ring")]
        [SerializeField]
        GameObject      _nlh_child_item;
        [SerializeField]
        GameObject      _mtt_child_item;


        /// <summary>
        /// 체크 버튼
        /// </summary>
        [SerializeField]
        Lobby_Create_Game_Templete_Panel _templete_panel;

        [SerializeField]
        CheckButtonEffectEx _nlh_select_toggle;
        [SerializeField]
        GameObject      _nlh_right_edit_button;
        [SerializeField]
        GameObject      _nlh_right_table_count_button;
        [SerializeField]
        Button          _nlh_right_table_minus_button;
        [SerializeField]
        Button          _nlh_right_table_plus_button;
       
        /// <summary>
        /// Holds the template from the last SetDisp. DispCheck and the edit and delete handlers
        /// read its si_no and template_no, so they depend on SetDisp having run.
        /// </summary>
        lcs._s_club_templ_base templ_data;
        /// <summary>
        /// 테이블 갯수
        /// </summary>
        [SerializeField]
        Text            _table_count_text;
        /// <summary>
        /// 타이틀
        /// </summary>
        [SerializeField]
        HorizontalLayoutGroup _game_title_layout;
        [SerializeField]
        UIGameBubble _ringGameBubble;
        [SerializeField]
        Text _game_title_text;
        /// <summary>
        /// 게임 블라인드
        /// </summary>
        [SerializeField]
        GameObject      _game_blind_obj;
        [SerializeField]
        Text            _game_blind_text;

        [SerializeField]
        GameObject _game_button_blind_obj;
        [SerializeField]
        Text            _game_button_blind_text;
        /// <summary>
        /// 게임 인원
        /// </summary>
        [SerializeField]
        Text _game_max_player_text;
        /// <summary>
        /// 게임 시간
        /// </summary>
        [SerializeField]
        Text _game_time_text;
        /// <summary>
        /// 클럽 게임 락
        /// </summary>
        [SerializeField]
        GameObject _game_private_lock_obj;

        [Header("Ring - Option")]
        /// <summary>
        /// 옵션 관련
        /// </summary>
        [SerializeField]
        GameObject _optionObj;
        /// <summary>
        /// ip
        /// </summary>
        [SerializeField]
        GameObject _ip_obj;
        /// <summary>
        /// gps
        /// </summary>
        [SerializeField]
        GameObject _gps_obj;
        /// <summary>
        /// vpip
        /// </summary>
        [SerializeField]
        GameObject _vpip_obj;
        /// <summary>
        /// straddle
        /// </summary>
        [SerializeField]
        GameObject _straddle_obj;
        /// <summary>
        /// double
        /// </summary>
        [SerializeField]
        GameObject _db_obj;
        /// <summary>
        /// bomb
        /// </summary>
        [SerializeField]
        GameObject _bp_obj;
        /// <summary>
        /// bomb + double
        /// </summary>
        [SerializeField]
        GameObject _bp_db_obj;
        #endregion

        /// <summary>
        /// Mtt
        /// </summary>
        #region MTT
        [Header("Mtt")]
        [SerializeField]
        CheckButtonEffectEx _mtt_select_toggle;
        [SerializeField]
        UIGameBubble _tourGameBubble;
        [SerializeField]
        HorizontalLayoutGroup _mtt_title_layout;
        [SerializeField]
        Text _mtt_title_text;

        [SerializeField]
        Text _mtt_blind_text;

        [SerializeField]
        GameObject _mtt_prize_obj;
        [SerializeField]
        Text _mtt_prize_text;
        [SerializeField]
        GameObject _mtt_players_obj;
        [SerializeField]
        Text _mtt_players_text;
        [SerializeField]
        GameObject _mtt_private_lock_obj;
        [SerializeField]
        GameObject _mtt_button_obj;

        [Header("Tour - Option")]
        /// <summary>
        /// 버니 타입
        /// </summary>
        [SerializeField]
        GameObject _mtt_ko_bounty_obj;
        [SerializeField]
        GameObject _mtt_pko_bounty_obj;

       
        #endregion

        /// <summary>
        /// The number of tables to create from this ring template. The plus and minus handlers
        /// clamp it to 1..10 and send each change to the panel.
        /// </summary>
        int _select_table_count = 1;
        int _club_no = -1;

        /// <summary>
        /// This row's index, which the panel uses to know which template was added, removed,
        /// resized or selected.
        /// </summary>
        int _item_idx = -1;

        void Start()
        {
        }
        /// <summary>
        /// A null template returns at once and leaves the row as it was. Otherwise both count
        /// buttons and both lock icons are reset first, so nothing from earlier data stays before
        /// the branch for this type sets them.
        /// </summary>
        public void SetDisp(int item_idx_,int club_no_, lcs._s_club_templ_base data_,bool check_) 
        {
            if(null == data_)
            {
                return;
            }
            _item_idx = item_idx_;
            _club_no = club_no_;
            this.templ_data = data_;
            _nlh_right_table_minus_button.interactable = false;
            _nlh_right_table_plus_button.interactable = false;

            _game_private_lock_obj.SetActive(false);
            _mtt_private_lock_obj.SetActive(false);

            // ToTourType picks the layout: none means a ring row, while sng_game and mtt_game both
            // use the tournament child object. Any other result leaves both child objects as they
            // were and only DispCheck runs.
            switch (ModuleGameType.ToTourType(data_.si_no))
            {
                case _e_tour_type.none:
                    _nlh_child_item.SetActive(true);
                    _mtt_child_item.SetActive(false);
                    _game_private_lock_obj.SetActive(data_.private_yn);
                    UIUtil.ExpandLastItem(_game_title_layout);
                    UIUtil.SetTextWithEllipsis_NoBestFit(_game_title_text, data_.name);
                    _ringGameBubble.SetSiNo(data_.si_no);
                    // SHO_RING shows a separate button-blind line filled with sb and ante, in
                    // place of the usual small and big blind line.
                    if (data_.si_no == _e_si_no.SHO_RING)
                    {
                        _game_blind_obj.SetActive(false);
                        _game_button_blind_obj.SetActive(true);

                        _game_button_blind_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_btb_ante_color2"),
                            Theme.Color.COLOR_GAME_TEMPLATE_BLIND_TEXT,
                            GlobalFunction.DisplayCash(_club_no, data_.sb), 
                            GlobalFunction.DisplayCash(_club_no, data_.ante));
                    }
                    else
                    {
                        _game_blind_obj.SetActive(true);
                        _game_button_blind_obj.SetActive(false);
                        // With no ante, the blind text uses a two-value format (sb, bb). Otherwise
                        // a three-value format adds the ante. Every amount goes through
                        // DisplayCash with this club number.
                        if (data_.ante == 0)
                        {
                            _game_blind_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_btb_ante_color1"),
                                Theme.Color.COLOR_GAME_TEMPLATE_BLIND_TEXT, 
                                GlobalFunction.DisplayCash(_club_no, data_.sb), 
                                GlobalFunction.DisplayCash(_club_no, data_.bb));
                        }
                        else
                        {
                            _game_blind_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("lable_blind_color"), 
                                Theme.Color.COLOR_GAME_TEMPLATE_BLIND_TEXT, 
                                GlobalFunction.DisplayCash(_club_no, data_.sb),
                                GlobalFunction.DisplayCash(_club_no, data_.bb), 
                                GlobalFunction.DisplayCash(_club_no, data_.ante));
                        }
                    }

                    _game_max_player_text.text = data_.max_seat.ToString();
                    // gameLengthMins is cast to int and formatted as a minutes string.
                    _game_time_text.text = GlobalTimeManager.GetTimeStringMinute((int)data_.gameLengthMins, false);

                    _nlh_select_toggle._callback_click = ClickNLHToggle;
                    _nlh_select_toggle.SetCheck(check_);

                    // Looks for this template among the panel's chosen ring tables to restore its
                    // count. If it isn't there, the panel's default count is used. If it is, its
                    // stored count sets the buttons: at 1 only plus works, at 10 only minus works,
                    // and in between both work.
                    Lobby_Create_Game_Templete_Panel.club_template_base template = _templete_panel.RING_CREATE_TABLE_LISTS.Find(x => x.DATA.template_no == data_.template_no);
                    if (template == null)
                    {
                        _select_table_count = _templete_panel._table_count_set;
                        _nlh_right_table_minus_button.interactable = false;
                        _nlh_right_table_plus_button.interactable = true;

                        
                    }
                    else
                    {
                        _select_table_count = template.COUNT;
                        switch (_select_table_count)
                        {
                            case 1:
                                _nlh_right_table_minus_button.interactable = false;
                                _nlh_right_table_plus_button.interactable = true;
                                break;
                            case 10:
                                _nlh_right_table_minus_button.interactable = true;
                                _nlh_right_table_plus_button.interactable = false;
                                break;
                            default:
                                _nlh_right_table_minus_button.interactable = true;
                                _nlh_right_table_plus_button.interactable = true;
                                break;
                        }
                    }

                    // 옵션
                    _optionObj.SetActive(data_.restrict_ip || data_.restrict_gps || data_.restrict_vpip || data_.straddle_yn || data_.double_board_yn || (data_.bomb_pot_ty != _e_bomb_pot.none));
                    _ip_obj.SetActive(data_.restrict_ip);
                    _gps_obj.SetActive(data_.restrict_gps);
                    _vpip_obj.SetActive(data_.restrict_vpip);
                    _straddle_obj.SetActive(data_.straddle_yn);
                    _db_obj.SetActive(data_.double_board_yn);
                    // Normal and double_board bomb pots use separate icons, so at most one of the
                    // two is shown.
                    _bp_obj.SetActive(data_.bomb_pot_ty == _e_bomb_pot.normal);
                    _bp_db_obj.SetActive(data_.bomb_pot_ty == _e_bomb_pot.double_board);                   
                   
                    ShowTableCount();
                    break;
                case _e_tour_type.sng_game:
                    _nlh_child_item.SetActive(false);
                    _mtt_child_item.SetActive(true);
                    _tourGameBubble.SetSiNo(data_.si_no);
                    _mtt_private_lock_obj.SetActive(data_.private_yn);
                    UIUtil.ExpandLastItem(_mtt_title_layout);
                    UIUtil.SetTextWithEllipsis_NoBestFit(_mtt_title_text, data_.name);
                    // 텍스트
                    if (data_.sb <= 0)
                    {
                        _mtt_blind_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_freeroll"));
                    }
                    else
                    {
                        _mtt_blind_text.text = string.Format("{0} + {1}", GlobalFunction.DisplayCash(_club_no, data_.sb), GlobalFunction.DisplayCash(_club_no, data_.bb));
                    }

                    // SNG rows show the seat count in the players slot and hide the prize slot.
                    // Both bounty icons are always hidden here.
                    _mtt_prize_obj.SetActive(false);
                    _mtt_players_obj.SetActive(true);
                    _mtt_players_text.text = data_.max_seat.ToString();

                    // 토글 버튼 액션
                    _mtt_select_toggle._callback_click = ClickMTTToggle;
                    _mtt_select_toggle.SetCheck(check_);

                    _mtt_ko_bounty_obj.SetActive(false);
                    _mtt_pko_bounty_obj.SetActive(false);
                    break;
                case _e_tour_type.mtt_game:
                    _nlh_child_item.SetActive(false);
                    _mtt_child_item.SetActive(true);
                    _tourGameBubble.SetSiNo(data_.si_no);
                    _mtt_private_lock_obj.SetActive(data_.private_yn);
                    UIUtil.ExpandLastItem(_mtt_title_layout);
                    UIUtil.SetTextWithEllipsis_NoBestFit(_mtt_title_text, data_.name);
                    // 텍스트
                    if (data_.sb <= 0)
                    {
                        _mtt_blind_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_freeroll"));
                    }
                    else if (data_.bounty_ty != _e_bounty.none)
                    {
                        _mtt_blind_text.text = GlobalFunction.GetTourBuyinBounty(_club_no, data_.sb, data_.ante, data_.bb);
                    }
                    else
                    {
                        _mtt_blind_text.text = string.Format("{0} + {1}", GlobalFunction.DisplayCash(_club_no, data_.sb), GlobalFunction.DisplayCash(_club_no, data_.bb));
                    }

                    // MTT rows show the prize slot and hide the players slot, the reverse of SNG
                    // rows.
                    _mtt_prize_obj.SetActive(true);
                    _mtt_players_obj.SetActive(false);
                    _mtt_prize_text.text = GlobalFunction.DisplayCash(_club_no, data_.gameLengthMins);

                    // 토글 버튼 액션
                    _mtt_select_toggle._callback_click = ClickMTTToggle;
                    _mtt_select_toggle.SetCheck(check_);
                    // 버니 타입
                    _mtt_ko_bounty_obj.SetActive(data_.bounty_ty == _e_bounty.ko);
                    _mtt_pko_bounty_obj.SetActive(data_.bounty_ty == _e_bounty.pko);

                    break;
            }
            // Runs after the switch for every template type, so the right-hand buttons match
            // check_ even when no case matched.
            DispCheck(check_);
        }
        // 그래픽
        public void ShowTableCount()
        {
            _table_count_text.text = _select_table_count.ToString();
        }

        void DispCheck( bool check_)
        {
            // A checked ring row swaps its edit button for the table-count control. A checked
            // tournament row only hides its button.
            if (ModuleGameType.IsRing(templ_data.si_no))
            {
                _nlh_right_edit_button.SetActive(!check_);
                _nlh_right_table_count_button.SetActive(check_);
            }
            else
            {
                _mtt_button_obj.SetActive(!check_);
            }

        }
        public void OnClickNLH()
        {
            // Flips the toggle by hand and then runs the toggle's own callback, so a click on the
            // row and a click on the toggle end the same way.
            bool selected = !_nlh_select_toggle.IsCheck();
            _nlh_select_toggle.SetCheck(selected);
            ClickNLHToggle(selected);
        }
        public void ClickNLHToggle(bool check_)
        {
            DispCheck(check_);
            // Checking adds this row's index, with its current count, to the panel's ring list,
            // and unchecking removes it. Several ring rows can therefore be chosen at once.
            if (check_)
            {
                _templete_panel.AddRingTable(_item_idx, _select_table_count);
        }
            else
            {
                _templete_panel.SubRingTable(_item_idx);
        }
        }
        public void OnClickMtt()
        {
            bool selected = !_mtt_select_toggle.IsCheck();
            _mtt_select_toggle.SetCheck(selected   );
            ClickMTTToggle(selected );
        }
        public void ClickMTTToggle( bool check_)
        {
            DispCheck(check_);
            // Unlike ring rows, a tournament row passes a single index to the panel, and -1 when
            // it is unchecked, instead of adding to a list.
            _templete_panel.SelectToggle(check_ ? _item_idx : -1);                    
        }
        public void OnClickTempleteEdit()
        {
            // Ring, MTT and SNG templates each send their own detail request. A type that matches
            // none sends nothing, but the network-wait popup below is still shown.
            if(ModuleGameType.IsRing(templ_data.si_no))
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Ring_Templ_Detail_REQ(_club_no, templ_data.template_no);
            }
            else if (ModuleGameType.IsMtt(templ_data.si_no))
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Mtt_Templ_Detail_REQ(_club_no, templ_data.template_no);
            }
            else if (ModuleGameType.IsSng(templ_data.si_no))
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Sng_Templ_Detail_REQ(_club_no, templ_data.template_no);
            }
            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name, NetworkWaitPopup.EType.None);
        }

        public void OnClickTempleteDelete()
        {
            string title = Localization.StringExtension.ParceNewLine(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_delete_template"));
            string body = Localization.StringExtension.ParceNewLine(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_delete_template"));

            // The delete request is only sent from DeleteCallback, and only after the user answers
            // Yes in this message box.
            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, title, body,
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                DeleteCallback);
        }

        public void DeleteCallback(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Templ_Delete_REQ(_club_no, templ_data.si_no, templ_data.template_no);
            }
        }

        public void OnClickMinusTableCount()
        {
            // Decrements and then clamps to 1, so a click at 1 leaves the count at 1. For example,
            // going from 2 to 1 disables minus and enables plus.
            _select_table_count--;

            if (_select_table_count <= 1)
            {
                _select_table_count = 1;
            }

            // The buttons follow the count: 1 disables minus, 10 disables plus, and any other
            // value enables both.
            switch (_select_table_count)
            {
                case 1:
                    _nlh_right_table_minus_button.interactable = false;
                    _nlh_right_table_plus_button.interactable = true;
                    break;
                case 10:
                    _nlh_right_table_minus_button.interactable = true;
                    _nlh_right_table_plus_button.interactable = false;
                    break;
                default:
                    _nlh_right_table_minus_button.interactable = true;
                    _nlh_right_table_plus_button.interactable = true;
                    break;
            }
            
            ShowTableCount();
            // The panel gets the count on every click, even when clamping left it unchanged.
            _templete_panel.ModifyRingTable(_item_idx, _select_table_count);
        }

        public void OnClickPlusTableCount()
        {
            // Increments and then clamps to 10. From 9, one click gives 10 and disables plus, and
            // a further click stays at 10.
            _select_table_count++;

            if (_select_table_count >= 10)
            {
                _select_table_count = 10;
            }


            switch (_select_table_count)
            {
                case 1:
                    _nlh_right_table_minus_button.interactable = false;
                    _nlh_right_table_plus_button.interactable = true;
                    break;
                case 10:
                    _nlh_right_table_minus_button.interactable = true;
                    _nlh_right_table_plus_button.interactable = false;
                    break;
                default:
                    _nlh_right_table_minus_button.interactable = true;
                    _nlh_right_table_plus_button.interactable = true;
                    break;
            }
            ShowTableCount();
            _templete_panel.ModifyRingTable(_item_idx, _select_table_count);
        }
    }

}
