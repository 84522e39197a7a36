
/*
 * Fills a club header panel in the club lobby with the club's name, id, chip balances, member and
 * table counts, notice, image and button visibility. PrevDisp clears the panel and paints a quick
 * view from ClubManager's cached lobby data for a club number. SetDisp paints the full view from a
 * ModelHeader1 that holds club and user data and keeps it in _model, which the signal and click
 * handlers read. While enabled, the component listens to four signals that patch counts, balances,
 * image and leaderboard button for the club held in _model. A notice edit request is sent only
 * after typing, and only for a master or manager.
 */
using Localization;



using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Club_Game_List_clubinfo_Item : MonoBehaviour
    {
        /// <summary>
        /// UpdateNavigationBtn reads entries 0 and 1 (previous and next club), so a non-empty array
        /// needs both.
        /// </summary>
        [SerializeField]
        UnityEngine.UI.Button[] _club_navigation_btns;

        [SerializeField]
        GameObject _club_name_change_button_obj;
        [SerializeField]
        UnityEngine.UI.Text _club_name_text;
        [SerializeField]
        UnityEngine.UI.Text _club_room_no_text; // 클럽 room no
        [SerializeField]
        UIClub _clubImg;
        [SerializeField]
        UnityEngine.UI.Text _club_manage_chips_text; // 클럽 관리자 chips
        [SerializeField]
        UnityEngine.UI.Text _my_club_chips_text; // 클럽 유저 chips
        [SerializeField]
        UnityEngine.UI.Text _total_player_text; // 클럽 총 인원
        [SerializeField]
        UnityEngine.UI.Text _total_table_text; // 클럽 총 테이블
        [SerializeField]
        UnityEngine.UI.Button _union_button_obj;
        [SerializeField]
        GameObject _club_leaderboard_button_obj;
        [SerializeField]
        UnityEngine.UI.Button _club_create_game_button_obj;
        [SerializeField]
        UnityEngine.UI.InputField _club_message_input;
        [SerializeField]
        GameObject _club_message_view;
        [SerializeField]
        UnityEngine.UI.Text _club_message_view_text;

        [SerializeField]
        GameObject _club_manage_chip_obj;
        
        /// <summary>
        /// OnValueChangedNotice sets this and SetDisp and OnValueEndNotice clear it, so an edit
        /// request goes out only when typing happened since the last end-edit.
        /// </summary>
        bool _is_input_change = false;
        public bool _multiview_scroll_yn = true;

        /// <summary>
        /// Starts as a fresh instance rather than null, so handlers that read _model.club_data
        /// before SetDisp runs do not dereference a null _model.
        /// </summary>
        RALVEREL.ClubGameList.ModelHeader1 _model = new RALVEREL.ClubGameList.ModelHeader1();
        
        /// <summary>
        /// Stays -1 until PrevDisp or SetDisp assigns a club; it keys the leaderboard lookup, the
        /// membership grade, the club image and the PlayerPrefs create-table flag.
        /// </summary>
        int _club_no = -1;

        bool _create_btn_yn = false;

        /// <summary>
        /// Signals are connected before the image is drawn, so an image update that arrives after
        /// this point is not missed; with no argument the image name falls back to
        /// _model.club_data.club_img.
        /// </summary>
        void OnEnable()
        {
            Set_Signal_Manager(true);
            DispClubImage();
        }
        /// <summary>
        /// Passing false to the same routine undoes the OnEnable registrations, so a hidden panel
        /// ignores signals.
        /// </summary>
        void OnDisable()
        {
            Set_Signal_Manager(false);
        }
        
        /// <summary>
        /// Clears every field first, so a club with no cached lobby data shows blanks instead of
        /// the previous club's values. The create button is set after _PrevDisp because _PrevDisp
        /// hides it, and its visibility comes from the _model currently held. When init_yn_ is
        /// true, both navigation buttons are disabled.
        /// </summary>
        public void PrevDisp(int club_no_, bool init_yn_ = false)
        {
            ClearDisp();

            _club_no = club_no_;

            var data = ClubManager.Instance.GetClubInfoByClubNo(club_no_);
            if (data != null) _PrevDisp(data);
            
            _create_btn_yn = _model.IsShowCreateBtn(_club_no);
            _club_create_game_button_obj.gameObject.SetActive(_create_btn_yn);
            
            UpdateNavigationBtn(init_yn_);
        }
        
        /// <summary>
        /// Each widget is written only if it is assigned in the inspector, so a prefab variant can
        /// leave any of them out.
        /// </summary>
        private void _PrevDisp(lcs._s_club_lobby_data data)
        {
            if (_club_name_change_button_obj.IsAssigned())
            {
                _club_name_change_button_obj.SetActive(ModuleClub.IsMasterOrManager(data.role));
            }
            if (_club_name_text.IsAssigned())
            {
                UIUtil.TextResizeWidth(_club_name_text, data.club_name, 450.0f);
            }
            if (_club_room_no_text.IsAssigned())
            {
                _club_room_no_text.text = GlobalFunction.GetClubIDString(data.club_id);
            }
            if (_my_club_chips_text.IsAssigned())
            {
                _my_club_chips_text.text = GlobalFunction.DisplayCash(data.club_no, data.club_chip);
            }
            if (_total_player_text.IsAssigned())
            {
                _total_player_text.text = data.players.ToString();
            }
            if (_total_table_text.IsAssigned())
            {
                _total_table_text.text = data.club_game_cnt.ToString();
            }
            // A club with no entry in the dictionary keeps the default false, so its leaderboard
            // button stays hidden.
            if (_club_leaderboard_button_obj.IsAssigned())
            {
                bool isShowLeaderboardImg = false;
                if (DataManager.Instance._club_leaderboard_button_yn.ContainsKey(_club_no))
                {
                    DataManager.Instance._club_leaderboard_button_yn.TryGetValue(_club_no, out isShowLeaderboardImg);
                }

                _club_leaderboard_button_obj.SetActive(isShowLeaderboardImg);
            }
            // The role comes from ClubManager, not from data.role. The union button shows only for
            // a master or manager whose club has a non-zero union value.
            if (_union_button_obj.IsAssigned())
            {
                bool btnActiveYn = false;
                if (ModuleClub.IsMasterOrManager(ClubManager.Instance.GetRole(_club_no)))
                {
                    btnActiveYn = ClubManager.Instance.get_club_union(_club_no) != 0;
                }
                _union_button_obj.gameObject.SetActive(btnActiveYn);
            }
            if (_club_create_game_button_obj.IsAssigned())
            {
                _club_create_game_button_obj.gameObject.SetActive(false);
            }

            // The cached image name is passed explicitly, so it takes priority over whatever image
            // name _model still holds.
            DispClubImage(data.club_img);
        }

        void ClearDisp()
        {
            if (_club_name_change_button_obj.IsAssigned())
            {
                _club_name_change_button_obj.SetActive(false);
            }
            if (_club_name_text.IsAssigned())
            {
                _club_name_text.text = string.Empty;
            }
            if (_club_room_no_text.IsAssigned())
            {
                _club_room_no_text.text = string.Empty;
            }
            // Non-admin layout: the editable input is hidden and the read-only notice view is
            // shown empty.
            if (_club_message_input.IsAssigned())
            {
                _club_message_input.gameObject.SetActive(false);
                _club_message_view.SetActive(true);
                _club_message_view_text.text = string.Empty;
            }

            _club_manage_chip_obj.SetActive(false);
            if (_club_manage_chips_text.IsAssigned())
            {
                _club_manage_chips_text.text = string.Empty;
            }
            if (_my_club_chips_text.IsAssigned())
            {
                _my_club_chips_text.text = string.Empty;
            }
            if (_total_player_text.IsAssigned())
            {
                _total_player_text.text = string.Empty;
            }
            if (_total_table_text.IsAssigned())
            {
                _total_table_text.text = string.Empty;
            }
            if (_club_leaderboard_button_obj.IsAssigned())
            {
                _club_leaderboard_button_obj.SetActive(false);
            }
            if (_union_button_obj.IsAssigned())
            {
                _union_button_obj.gameObject.SetActive(false);
            }
            if (_club_create_game_button_obj.IsAssigned())
            {
                _club_create_game_button_obj.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// _model is replaced before the null check, so a model without club data still becomes
        /// current. The handlers then return early, and the widgets keep whatever was last drawn.
        /// </summary>
        public void SetDisp(RALVEREL.ClubGameList.ModelHeader1 model_)
        {
            _model = model_;

            if (_model.club_data == null) return;
            _club_no = model_.club_data.club_no;

            _is_input_change = false;


            // Without user data, the name-change button is left in its previous state rather than
            // hidden.
            if (_model.user_data != null)
            {
                var adminYn = ModuleClub.IsMasterOrManager(_model.user_data.role);
                if (_club_name_change_button_obj.IsAssigned())
                {
                    _club_name_change_button_obj.SetActive(adminYn);
                }

            }
            
            if (_club_name_text.IsAssigned())
            {
                UIUtil.TextResizeWidth(_club_name_text, _model.club_data.club_name, 450.0f);
            }
            if (_club_room_no_text.IsAssigned())
            {
                _club_room_no_text.text = GlobalFunction.GetClubIDString(_model.club_data.club_id);
            }
            // A master or manager gets the editable input seeded with the notice, and everyone
            // else gets the read-only text. Nothing changes when user data is missing.
            if (_model.user_data != null)
            {
                if (_club_message_input)
                {
                    if (ModuleClub.IsMasterOrManager(_model.user_data.role))
                    {
                        _club_message_input.gameObject.SetActive(true);
                        _club_message_view.SetActive(false);
                        _club_message_input.text = _model.club_data.club_notice;
                    }
                    else
                    {
                        _club_message_input.gameObject.SetActive(false);
                        _club_message_view.SetActive(true);
                        _club_message_view_text.text = _model.club_data.club_notice;
                    }
                }
            }

            // The manager chip box is hidden for plain players. Others see the localized unlimited
            // label if the club has unlimited chips, otherwise their club_balance.
            if (ModuleClub.IsPlayer(ClubManager.Instance.GetRole(_model.club_data.club_no)))
            {
                _club_manage_chip_obj.SetActive(false);
            }
            else
            {
                _club_manage_chip_obj.SetActive(true);

                if (_club_manage_chips_text.IsAssigned())
                {
                    if (_model.user_data == null)
                    {
                        _club_manage_chips_text.text = "";
                    }
                    else
                    {
                        _club_manage_chips_text.text = ClubManager.Instance.IsUnlimitedClubChips(_model.club_data.club_no) ?
                            LocalizationService.Instance.GetTextByKey("label_club_chip_unlimited") :
                            GlobalFunction.DisplayCash(_model.club_data.club_no, _model.user_data.club_balance);
                    }
                }
            }

            if (_my_club_chips_text.IsAssigned())
            {
                if (_model.user_data == null)
                {
                    _my_club_chips_text.text = string.Empty;
                }
                else
                {
                    _my_club_chips_text.text = GlobalFunction.DisplayCash(_model.club_data.club_no, _model.user_data.club_chip);
                }
            }
            if (_total_player_text.IsAssigned())
            {
                _total_player_text.text = _model.club_data.players.ToString();
            }
            if (_total_table_text.IsAssigned())
            {
                _total_table_text.text = _model.club_data.club_game_cnt.ToString();
            }
            if (_club_leaderboard_button_obj.IsAssigned())
            {
                bool isShowLeaderboardImg = false;
                if (DataManager.Instance._club_leaderboard_button_yn.ContainsKey(_club_no))
                {
                    DataManager.Instance._club_leaderboard_button_yn.TryGetValue(_club_no, out isShowLeaderboardImg);
                }
                _club_leaderboard_button_obj.SetActive(isShowLeaderboardImg);
            }
            if (_union_button_obj.IsAssigned())
            {
                bool btnActiveYn = false;
                if (ModuleClub.IsMasterOrManager(ClubManager.Instance.GetRole(_model.club_data.club_no)))
                {
                    btnActiveYn = ClubManager.Instance.get_club_union(_model.club_data.club_no) != 0;
                }
                _union_button_obj.gameObject.SetActive(btnActiveYn);
            }
            // The create-button decision is also written to PlayerPrefs as 1 or 0 under a key
            // built from _club_no.
            var isCreateBtn = _model.IsShowCreateBtn(0);
            if (_club_create_game_button_obj.IsAssigned())
            {
                _club_create_game_button_obj.gameObject.SetActive(isCreateBtn);
            }

            PlayerPrefs.SetInt(RALVEREL.ClubGameList.ModelHeader1.GetPPS_createtable(_club_no), isCreateBtn ? 1 : 0);
            
            DispClubImage();
            
            UpdateNavigationBtn();
        }

        /// <summary>
        /// Called with true from OnEnable and false from OnDisable, so the four handlers are live
        /// only while the panel is active.
        /// </summary>
        void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.ClubLobbyViewUpdateINFO, new FSSignal.Listen(OnSignal_ClubLobbyUpdate_Lobby_Club_View));
            FSSignalService.Connect(init_, FSSignalKeys.ClubGetBalance, new FSSignal.Listen(OnSignal_Lobby_Club_View));
            FSSignalService.Connect(init_, FSSignalKeys.UpdateClubImage, new FSSignal.Listen(OnSignalClubImage));
            FSSignalService.Connect(init_, FSSignalKeys.ClubLeaderboardButton, new FSSignal.Listen(OnSignalClubLeaderboardBtn));
        }

        public void OnSignalClubLeaderboardBtn(HSVariant vParam)
        {
            // Only signals whose club_no matches the shown club apply: with club 7 shown, a signal
            // for club 5 returns without touching the button.
            if (_model.club_data == null) return;

            var clubNo = vParam.GetInt("club_no");
            var show = vParam.GetBool("is_leaderboard_icon");
            if (_model.club_data.club_no != clubNo)
                return;

            if (null != _club_leaderboard_button_obj)
            {
                _club_leaderboard_button_obj.SetActive(show);
            }
        }

        public void OnSignalClubImage(HSVariant vParam)
        {
            if (_model.club_data == null) return;
            
            var clubNo = vParam.GetInt("club_no");
            if (_model.club_data.club_no != clubNo)
                return;

            // The new name is stored in the model so later redraws, such as the one in OnEnable,
            // reuse it.
            _model.club_data.club_img = vParam.GetString("name");
            DispClubImage();
        }

        /// <summary>
        /// The membership grade is refreshed on every call, but the image only when a name is
        /// found, either from the argument or from _model.club_data. An empty name leaves the
        /// current image untouched.
        /// </summary>
        private void DispClubImage(string imageName = "")
        {
            if (_clubImg.IsAssigned())
            {
                _clubImg.SetMembershipGrade(ClubManager.Instance.GetMemberShipLevel(_club_no));
            }

            if (string.IsNullOrEmpty(imageName))
                imageName = _model.club_data == null ? "" : _model.club_data.club_img;
            if (string.IsNullOrEmpty(imageName))
            {
                return;
            }

            if (_clubImg.IsAssigned())
            {
                _clubImg.SetClubImg(_club_no, imageName);
            }
        }
        // club 금액 수정하면 파라미터가 전달된다.
        public void OnSignal_Lobby_Club_View(HSVariant vParam)
        {
            // Values come from _model.user_data, not from vParam, so this redraws only the two
            // chip texts from whatever the model already holds. The role is re-read from
            // ClubManager, so a role change is reflected.
            if (_model.club_data == null) return;
            
            Debug.Log("Slot_OnSignal_Lobby_Club_View");

            if (ModuleClub.IsPlayer(ClubManager.Instance.GetRole(_model.club_data.club_no)))
            {
                _club_manage_chip_obj.SetActive(false);
            }
            else
            {
                _club_manage_chip_obj.SetActive(true);

                if (_club_manage_chips_text != null)
                {
                    if (_model.user_data == null)
                    {
                        _club_manage_chips_text.text = "";
                    }
                    else
                    {
                        _club_manage_chips_text.text = ClubManager.Instance.IsUnlimitedClubChips(_model.club_data.club_no) ?
                            LocalizationService.Instance.GetTextByKey("label_club_chip_unlimited") :
                            GlobalFunction.DisplayCash(_model.club_data.club_no, _model.user_data.club_balance);
                    }
                }
            }

            // With no user data the text is blanked and the method ends, because no balance is
            // known.
            if (_my_club_chips_text != null)
            {
                if (_model.user_data == null)
                {
                    _my_club_chips_text.text = "";
                    return;
                }
                _my_club_chips_text.text = GlobalFunction.DisplayCash(_model.club_data.club_no, _model.user_data.club_chip);
            }
        }
        
        /// <summary>
        /// The packet's player and table counts go to the labels and are also copied into
        /// _model.club_data, so later redraws from the model show the same numbers. The packet's
        /// club is not compared with the shown club.
        /// </summary>
        public void OnSignal_ClubLobbyUpdate_Lobby_Club_View(HSVariant vParam)
        {
            if (vParam.IsExistKey("update"))
            {
                lcs_club.P_Club_Lobby_View_Update_INFO pk = (lcs_club.P_Club_Lobby_View_Update_INFO)vParam.GetObject("update");
                if (_total_player_text)
                {
                    _total_player_text.text = pk.players.ToString();
                }
                if (_total_table_text)
                {
                    _total_table_text.text = pk.club_game_cnt.ToString();
                }

                if (_model != null && _model.club_data != null)
                {
                    _model.club_data.players = pk.players;
                    _model.club_data.club_game_cnt = pk.club_game_cnt;
                }
            }
        }
        
        /// <summary>
        /// Wired to the input's value-changed event; it only marks that the text was changed.
        /// </summary>
        public void OnValueChangedNotice()
        {
            _is_input_change = true;
        }

        /// <summary>
        /// Returns without sending when there is no club or user data, or when the text equals the
        /// stored notice. The flag is reset whether or not a request was sent.
        /// </summary>
        public void OnValueEndNotice()
        {
            if (_model.club_data == null) return;
            if (_model.user_data == null) return;
            if (_model.club_data.club_notice == _club_message_input.text) return;

            if (ModuleClub.IsMasterOrManager(_model.user_data.role) && _is_input_change)
                SocketManager.Instance.Sender.lcs_club_P_Club_Notice_Edit_REQ(_model.club_data.club_no, _club_message_input.text);
            _is_input_change = false;
        }

        public void Draw_P_Club_Main_Lobby_InGame_RES(lcs_club.P_Club_Main_Lobby_InGame_RES pk_)
        {

        }
        
        /// <summary>
        /// Previous is enabled when the index is above 0, and next when index + 1 is below the club
        /// count. For example, with 3 clubs, index 0 gives previous off and next on, and index 2
        /// gives previous on and next off.
        /// </summary>
        public void UpdateNavigationBtn(bool init_yn_ = false)
        {
            if(_club_navigation_btns == null || _club_navigation_btns.Length == 0)
                return;

            if (init_yn_)
            {
                _club_navigation_btns[0].interactable = false;
                _club_navigation_btns[1].interactable = false;
                return;
            }
            
            _club_navigation_btns[0].interactable = 0 < FSMonoSingleton<DataManager>.Instance.club_navigation_idx;
            _club_navigation_btns[1].interactable =FSMonoSingleton<DataManager>.Instance.club_navigation_idx + 1 < ClubManager.Instance.GetClubCount();
        }
        
        
        /// <summary>
        /// Requests union data for the club in _model; it does nothing before SetDisp provides club
        /// data.
        /// </summary>
        public void onClickUnion()
        {
            if (_model.club_data == null) return;
            SocketManager.Instance.Sender.lcs_club_P_Club_Union_Main_Before_REQ(_model.club_data.club_no);
        }

        /// <summary>
        /// Uses _club_no, which PrevDisp also sets, so this works even before SetDisp has run.
        /// </summary>
        public void OnClickLeaderBoard()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardPlayerMain(_club_no);
        }
    }
}
