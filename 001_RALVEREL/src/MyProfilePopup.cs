/*
 * Shows a player's profile card for one game table. ShowPopup fills the avatar, name, ID and
 * game-type titles from the popup parameters, stores the table key and club number, then requests
 * the profile from the server. The reply arrives through ResDataInfo. ResProfile then writes the
 * overall and current-game statistics and decides whether the VPIP widget is shown, using the
 * table found by the stored key. Tapping the profile opens the NFT detail popup, but only for NFT
 * avatars.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MyProfilePopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private GameObject _availableBalance;
        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private UIVpip _uiVpip;

        [SerializeField] private Text _nicname_text;
        [SerializeField] private Text _id_text;
        
        [SerializeField] private Text _user_chips_text;

        [SerializeField] private Text _total_title_text;            // 아바타 아래 타이틀 * 토너먼트일때는 Table(table)로 표기함
        [SerializeField] private Text _table_title_text;            // 게임 방 제목

        [SerializeField] private Text _total_hand_text;
        [SerializeField] private Text _total_vpip_text;
        [SerializeField] private Text _total_per_text;
        [SerializeField] private Text _total_win_text;
        [SerializeField] private Text _total_cbet_text;
        [SerializeField] private Text _total_3bet_text;
        [SerializeField] private Text _total_wtsd_text;
        [SerializeField] private Text _total_wssd_text;

        [SerializeField] private Text _hand_text;
        [SerializeField] private Text _vpip_text;
        [SerializeField] private Text _per_text;
        [SerializeField] private Text _win_text;
        [SerializeField] private Text _cbet_text;
        [SerializeField] private Text _3bet_text;
        [SerializeField] private Text _wtsd_text;
        [SerializeField] private Text _wssd_text;

        /// <summary>
        /// Identifies the table this popup belongs to. It is returned by onGetGCKey and used for
        /// both the profile request and the table lookup.
        /// </summary>
        private long _gc_key;
        public UIVpip Vpip => _uiVpip;
        /// <summary>
        /// Stays -1 until ShowPopup reads club_no. A value of 0 hides the available-balance object,
        /// and the value is also passed to DisplayCash when chips are formatted.
        /// </summary>
        private int _club_no = -1;
        public MyProfilePopup() : base(PopupController.PopupType.InGameMyProfile) { }
        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _gc_key = _vParam.GetLong("gc_key");
            _club_no = _vParam.GetInt("club_no");
            if (_club_no == 0)
            {
                _availableBalance?.gameObject?.SetActive(false);
            }
            // Avatar and flag are set only when the avatar component is assigned; the name and ID
            // texts are set regardless.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(_vParam.GetString("nick_name"), _vParam.GetString("avata"),
                    (_e_user_membership)_vParam.GetInt("membership"));
                _avatarUi.SetFlag(_vParam.GetString("flag"));
            }

            _nicname_text.text = _vParam.GetString("nick_name");
            _id_text.text = string.Format("(ID : {0})", _vParam.GetString("user_id"));

            // The integer parameter is narrowed to ushort before the enum cast. Both title fields
            // get the same short game name, coloured with that game type's COMMON_TEXT colour.
            _e_si_no si_no = (_e_si_no)(ushort)_vParam.GetInt("si_no");
            _total_title_text.text = string.Format("<color={0}>{1}</color>", Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(si_no).COMMON_TEXT, ModuleGameType.ToGameString_Short(si_no));
            _table_title_text.text = string.Format("<color={0}>{1}</color>", Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(si_no).COMMON_TEXT, ModuleGameType.ToGameString_Short(si_no));

            // The request is sent last, after the parameter-driven fields are filled, so the
            // statistic texts keep their previous content until the response arrives.
            SocketManager.Instance.Sender.game_P_Profile_Self_Get_REQ(_gc_key);
            return true;
        }

        /// <summary>
        /// Overrides the two-argument form, runs the base one-argument handling, then reacts only
        /// to the self-profile response. The caller's gcKey is used for error reporting.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk, long gcKey)
        {
            base.ResDataInfo(pk);

            var res = pk as gcs_play.P_Profile_Self_Get_RES;
            if (res != null)
            {
                ResProfile(res, gcKey);
            }
        }

        private void ResProfile(gcs_play.P_Profile_Self_Get_RES res, long gcKey)
        {
            // Any non-zero error code shows a localized error tagged with this method's name and
            // leaves every statistic text unchanged.
            if (res.err_cd != 0)
            {
                ErrorCodeHelper.HandleLocalize(res.err_cd, MethodBase.GetCurrentMethod().Name, -1, gcKey);
                return;
            }

            _user_chips_text.text = GlobalFunction.DisplayCash(_club_no, res.club_chip);

            // Values ending in _bps are handed to DisplayPercent as received. This block reads the
            // overall record; the next block reads current_game.
            _total_hand_text.text = GlobalFunction.DisplayNumerical(res.overall.hand_cnt);
            _total_vpip_text.text = GlobalFunction.DisplayPercent(res.overall.vpip_bps);
            _total_per_text.text = GlobalFunction.DisplayPercent(res.overall.per_bps);
            _total_win_text.text = GlobalFunction.DisplayPercent(res.overall.win_bps);
            _total_cbet_text.text = GlobalFunction.DisplayPercent(res.overall.cbet_bps);
            _total_3bet_text.text = GlobalFunction.DisplayPercent(res.overall.n3bet_bps);
            _total_wtsd_text.text = GlobalFunction.DisplayPercent(res.overall.wtsd_bps);
            _total_wssd_text.text = GlobalFunction.DisplayPercent(res.overall.wmsd_bps);

            _hand_text.text = GlobalFunction.DisplayNumerical(res.current_game.hand_cnt);
            _vpip_text.text = GlobalFunction.DisplayPercent(res.current_game.vpip_bps);
            _per_text.text = GlobalFunction.DisplayPercent(res.current_game.per_bps);
            _win_text.text = GlobalFunction.DisplayPercent(res.current_game.win_bps);
            _cbet_text.text = GlobalFunction.DisplayPercent(res.current_game.cbet_bps);
            _3bet_text.text = GlobalFunction.DisplayPercent(res.current_game.n3bet_bps);
            _wtsd_text.text = GlobalFunction.DisplayPercent(res.current_game.wtsd_bps);
            _wssd_text.text = GlobalFunction.DisplayPercent(res.current_game.wmsd_bps);
            
            // The VPIP widget appears only when the table for _gc_key exists, the local player
            // sits at it and has seat info. It then shows the seat's run icon and the current-game
            // VPIP and hand count, along with the table's restricted VPIP.
            TableInfo table = TableInfoManager.Instance.GetTableInfoByGCKey(_gc_key);
            if (table != null && table.IsMyPlayerInTable() && table.GetMySeatInfo() != null)
            {
                _uiVpip.SetActive(true);
                _uiVpip.UpdateUI_RunInfo(table.GetMySeatInfo().RunIcon);
                _uiVpip.UpdateUI_VpipBps(false, table.GetRestrictVpipBps(), res.current_game.vpip_bps,
                    res.current_game.hand_cnt);
            }
            else
            {
                _uiVpip.SetActive(false);
            }
            
        }

        public void OnClickProfile()
        {
            // Non-NFT avatars ignore the tap. For NFT avatars, the detail popup opens with this
            // popup's table key and the shown user ID.
            if (_avatarUi.AvatarType != EAvatarPanelType.nft)
            {
                return;
            }

            PopupManager.Instance.ShowNftDetail(GetTablePopupController(), onGetGCKey(), _vParam.GetString("user_id"));
        }
    }
}
