/*
 * Shows another player's in-game profile and lets the local user save a note about them, block
 * their chat or avatar, open label editing, or move on to a kick-out popup. ShowPopup copies
 * identity fields from _vParam into the view and into local state, reads the block flags from
 * local settings, and then asks the server for the player's stats. ResDataInfo receives the server
 * replies by packet type: the stats reply fills the numbers and the note and allows the note to be
 * saved, label replies repaint the label, and a permission-check reply can open the kick-out
 * popup. ClosePopup sends an edited note to the server before closing, but only after the stats
 * reply has arrived and only when the note text changed.
 */
using MPUIKIT;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ProfilePopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField]
        private UIAvatar _avatarUi;
        [SerializeField]
        private UIVpip _uiVpip;

        [SerializeField]
        private Text _nicname_text;
        [SerializeField]
        private Text _id_text;
        [SerializeField]
        private Text _sub_title_text;

        [SerializeField]
        private Text _hand_text;
        [SerializeField]
        private Text _vpip_text;
        [SerializeField]
        private Text _per_text;
        [SerializeField]
        private Text _win_text;

        [SerializeField]
        private Image _label_image;
        [SerializeField]
        private MPImage _labelLineImage;
        [SerializeField]
        private Text _label_text;
        [SerializeField]
        private Text _note_info_text;
        [SerializeField]
        private InputField _note_input;

        [SerializeField]
        private GameObject _kick_out_btn_obj;
        [SerializeField]
        private ToggleEffect2 _block_chat_toggle;
        [SerializeField]
        private ToggleEffect2 _block_avatar_toggle;

        [SerializeField]
        private Button _labelSettingButton;

        /// <summary>
        /// False until the stats reply has loaded the server's note. ClosePopup sends note edits
        /// only while this is true, so a failed or pending stats request never overwrites the
        /// stored note.
        /// </summary>
        private bool _is_note_label_update;

        private string _avata = "";
        private long _gc_key;
        private long _user_no;
        private string _nick_name = "";
        private string _user_id = "";
        private _e_user_membership _membership;
        private int _label;

        private bool _block_chat;
        private bool _block_avatar;

        /// <summary>
        /// Set when the confirm click sends a permission check, so repeated clicks send nothing
        /// more until a permission-check reply clears it.
        /// </summary>
        private Marker _checkMarker = new Marker();

        /// <summary>
        /// The note as the server returned it. ClosePopup compares the input text with it to decide
        /// whether to send an edit.
        /// </summary>
        private string _note;
        public ProfilePopup() : base(PopupController.PopupType.InGameProfile)
        {
        }

        /// <summary>
        /// Unity calls Start once per component, so these listeners are added once and are not
        /// added again each time the popup is shown.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            _labelSettingButton.onClick.AddListener(OnClickLabelSetting);
            _block_avatar_toggle.OnClick.AddListener(OnClickBlockAvatar);
            _block_chat_toggle.OnClick.AddListener(OnClickBlockChat);
            _note_input.onValueChanged.AddListener(OnValueChangeNoteInput);
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        /// <summary>
        /// Calls base.ShowPopup first and returns false without filling anything when _vParam is
        /// null. The kick-out flow, the label popup and the note save later reuse the fields read
        /// here.
        /// </summary>
        public override bool ShowPopup()
        {
            base.ShowPopup();

            if (_vParam == null)
            {
                HSDebug.ErrLog("ProfilePopup", "ShowPopup - _vParam is null");
                return false;
            }

            // Cleared so that a flag left over from an earlier showing cannot let a close send a
            // note before this player's stats reply arrives.
            _is_note_label_update = false;

            _avata = _vParam.GetString("avata");
            _membership = (_e_user_membership)_vParam.GetInt("membership");
            // The avatar widget is optional. When it is not assigned, the popup still fills every
            // other field.
            if (Util.UnityObjectExtensions.IsAssigned(_avatarUi))
            { 
                _avatarUi.SetAvatar(_vParam.GetString("nick_name"), _vParam.GetString("avata"), _membership);
                _avatarUi.SetFlag(_vParam.GetString("flag"));
            }
            _gc_key = _vParam.GetLong("gc_key");
            _user_no = _vParam.GetLong("user_no");
            _nick_name = _vParam.GetString("nick_name");
            _user_id = _vParam.GetString("player_id");
            _label = _vParam.GetInt("label");

            _nicname_text.text = _nick_name;
            _id_text.text = string.Format("(ID : {0})", _user_id);

            _e_si_no si_no = (_e_si_no)_vParam.GetInt("si_no");
            // The game type read from si_no picks both the subtitle colour and the short game
            // name.
            _sub_title_text.text = string.Format("<color={0}>{1}</color>", Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(si_no).COMMON_TEXT, ModuleGameType.ToGameString_Short(si_no));

            // Block states are stored locally per user number, and the toggles start out mirroring
            // them. The click handlers flip these fields rather than reading the toggle.
            _block_chat = SystemManager.Instance.Setting.get_block_chat(_user_no);
            _block_avatar = SystemManager.Instance.Setting.get_block_avatar(_user_no);

            _block_chat_toggle.SetSelect(_block_chat);
            _block_avatar_toggle.SetSelect(_block_avatar);

            // The kick-out button is shown only when kick_out_btn_yn is exactly 1. Any other value
            // hides it.
            _kick_out_btn_obj.SetActive(1 == _vParam.GetInt("kick_out_btn_yn"));

            UpdateLabel(_label);

            // Hidden until the stats reply shows that table info exists for this table.
            _uiVpip.SetActive(false);

            // The reply comes back through ResDataInfo to ResProfilePlayer.
            SocketManager.Instance.Sender.game_P_Profile_Player_Get_REQ(_gc_key, _user_no);
            return true;
        }

        /// <summary>
        /// Dispatches on the runtime packet type. Only the first matching branch runs, and packets
        /// of any other type are ignored.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk, long gcKey)
        {
            if (pk is gcs_play.P_Club_MenuPermission_Check_RES check)
            {
                // A permission-check reply leads to the kick-out popup only when this popup sent
                // the check and err_cd is 0. This popup closes first, and the kick-out popup gets
                // the identity fields captured in ShowPopup.
                if (_checkMarker.Marked)
                {
                    if (check.err_cd == 0)
                    {
                        SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
                        ClosePopup();
                        FSMonoSingleton<PopupManager>.Instance.ShowInGameKickOut(TableCommonFuction.GetTablePopupControllerByGCKey(_gc_key), _gc_key, _user_no, _avata, _membership, _nick_name, _user_id, _vParam.GetString("flag"));
                    }
                }
                // Cleared whatever err_cd is, so the user can press confirm again after a refusal.
                _checkMarker.Unmark();
            }
            else if (pk is lcs_sys.P_Profile_Game_Player_Label_Edit_RES res)
            {
                ResEditLabelIndex((lcs_sys.P_Profile_Game_Player_Label_Edit_RES)pk);
            }
            else if (pk is lcs_sys.P_Profile_Save_Labels_RES)
            {
                ResSaveLabels();
            }
            else if (pk is gcs_play.P_Profile_Player_Get_RES)
            {
                ResProfilePlayer((gcs_play.P_Profile_Player_Get_RES)pk, gcKey);
            }
        }

        /// <summary>
        /// The label number from the server replaces the local index, so a later label-setting
        /// click opens with the new value.
        /// </summary>
        private void ResEditLabelIndex(lcs_sys.P_Profile_Game_Player_Label_Edit_RES res)
        {
            _label = res.label_num;
            UpdateLabel(_label);
        }
        /// <summary>
        /// Repaints the current label index, which fetches the colour, outline and text for it
        /// again.
        /// </summary>
        private void ResSaveLabels()
        {
            UpdateLabel(_label);
        }
        /// <summary>
        /// On a non-zero err_cd, the error goes to ErrorCodeHelper and nothing else changes. In
        /// that case _is_note_label_update stays false and no note is sent on close.
        /// </summary>
        private void ResProfilePlayer(gcs_play.P_Profile_Player_Get_RES res, long gcKey)
        {
            if (res.err_cd != 0)
            {
                ErrorCodeHelper.HandleLocalize(res.err_cd, MethodBase.GetCurrentMethod().Name, -1, gcKey);
                return;
            }

            // Hand count is shown as a number, and the three bps values go through DisplayPercent.
            _hand_text.text = GlobalFunction.DisplayNumerical(res.stat.hand_cnt);
            _vpip_text.text = GlobalFunction.DisplayPercent(res.stat.vpip_bps);
            _per_text.text = GlobalFunction.DisplayPercent(res.stat.per_bps);
            _win_text.text = GlobalFunction.DisplayPercent(res.stat.win_bps);

            // The VPIP widget is shown only when this table's info is still present. It combines
            // the table's VPIP restriction with the player's vpip_bps and hand count.
            TableInfo table = TableInfoManager.Instance.GetTableInfoByGCKey(_gc_key);
            if (table != null)
            {
                _uiVpip.SetActive(true);
                _uiVpip.UpdateUI_RunInfo(res.stat.run_icon);
                _uiVpip.UpdateUI_VpipBps(false, table.GetRestrictVpipBps(), res.stat.vpip_bps, res.stat.hand_cnt);
            }
            else
            {
                _uiVpip.SetActive(false);
            }

            _note = res.note;

            // Assigning the input text fires onValueChanged, so OnValueChangeNoteInput refreshes
            // the character counter for the loaded note.
            _note_input.text = res.note;
            //설정된 노트, 라벨이 바뀌엇는지 확인 
            _is_note_label_update = true;
        }


        /// <summary>
        /// The length is 0 for null or empty text. For example, "abc" gives 3, and the localized
        /// format receives 3 and the fixed 1000.
        /// </summary>
        private void OnValueChangeNoteInput(string data)
        {
            int num = 0;
            if (string.IsNullOrEmpty(data) == false)
            {
                num = data.Length;
            }
            _note_info_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_player_note"), num, 1000);
        }

        /// <summary>
        /// The fill colour, the outline colour and the text all come from the same index, so the
        /// three always match.
        /// </summary>
        private void UpdateLabel(int labelIdx)
        {
            this._label_image.color = Theme.SOColor.GetLabelTag(labelIdx);
            this._labelLineImage.OutlineColor = Theme.SOColor.GetLabelTagLine(labelIdx);
            this._label_text.text = FSMonoSingleton<DataManager>.Instance.GetLabelText(labelIdx);
        }

        /// <summary>
        /// The note is sent before the gameObject check. For example, if the server note is "a" and
        /// the user types "ab", then "ab" is sent. If the user edits it back to "a", nothing is
        /// sent.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            if (_note != _note_input.text && _is_note_label_update)
            {
                SocketManager.Instance.Sender.lcs_P_Profile_Game_Player_Note_Edit_REQ(_gc_key, _user_no, _note_input.text);
            }

            if (gameObject == null)
            {
                HSDebug.ErrLog("ProfilePopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Sends a permission check with the "p9" key. The reply, handled in ResDataInfo, decides
        /// whether the kick-out popup opens.
        /// </summary>
        protected override void OnClickConfirm()
        {
            if (_checkMarker.Marked)
            {
                return;
            }

            _checkMarker.Mark();
            SocketManager.Instance.Sender.game_P_Club_MenuPermission_Check_REQ(_gc_key, "p9");
        }
        /// <summary>
        /// Flips the local flag, stores it per user number, and shows the matching on or off toast.
        /// </summary>
        private void OnClickBlockChat()
        {
            _block_chat = !_block_chat;
            SystemManager.Instance.Setting.set_block_chat(_user_no, _block_chat);
            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage((_block_chat ? Localization.LocalizationService.Instance.GetTextByKey("msg_chat_block_on") : Localization.LocalizationService.Instance.GetTextByKey("msg_chat_block_off")), false);
        }

        /// <summary>
        /// After the setting is stored, the avatar block is reloaded. In multi-game mode a reload
        /// packet is sent with App.GcKey; otherwise the reload runs directly for this popup's table
        /// key.
        /// </summary>
        private void OnClickBlockAvatar()
        {
            _block_avatar = !_block_avatar;
            SystemManager.Instance.Setting.set_block_avatar(_user_no, _block_avatar);
            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage((_block_avatar ? Localization.LocalizationService.Instance.GetTextByKey("msg_chat_avatar_on") : Localization.LocalizationService.Instance.GetTextByKey("msg_chat_avatar_off")), false);

            if (App.IsMultiGame())
            {
                local_sys.P_Reload_Block_Avata reqPK = new local_sys.P_Reload_Block_Avata();
                reqPK.user_no = this._user_no;
                MultiProcessHelper.WriteAndSend(App.GcKey, reqPK);
            }
            else
            {
                SystemManager.Instance.Setting.ReloadBlockAvata(_gc_key, _user_no);
            }
        }

        private void OnClickLabelSetting()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowInGameProfileEditLabelPopup(TableCommonFuction.GetTablePopupControllerByGCKey(_gc_key), _gc_key, _user_no, _label);
        }

        /// <summary>
        /// Opens the NFT detail popup only when the avatar is of the nft type. Any other avatar
        /// type ignores the click.
        /// </summary>
        public void OnClickProfile()
        {
            if (_avatarUi.AvatarType != EAvatarPanelType.nft)
                return;

            FSMonoSingleton<PopupManager>.Instance.ShowNftDetail(GetTablePopupController(), onGetGCKey(), _vParam.GetString("player_id"));
        }
    }
}
