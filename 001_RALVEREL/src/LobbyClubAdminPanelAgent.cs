/*
 * Admin panel variant that requests and shows the club's admin totals for a chosen game type.
 * InitData sets up the base, shows leave or disband by role and sends the main request for the
 * current type. SetGameType sends a new request, blanks the figures and adjusts the rows at once.
 * ResMain fills in the figures when the response arrives. All of these share the GameType field.
 */
using hs_network;
using static RALVEREL.lcs_club;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubAdminPanelAgent : LobbyClubAdminPanel
    {
        /// <summary>
        /// Starts at all, so the first request and the first row layout cover every game type.
        /// </summary>
        protected _e_gametype GameType = _e_gametype.all;

        protected override void Start()
        {
            base.Start();
            _holder._allGameButton.onClick.AddListener(() => SetGameType(_e_gametype.all));
            _holder._nlhGameButton.onClick.AddListener(() => SetGameType(_e_gametype.nlh));
            _holder._ploGameButton.onClick.AddListener(() => SetGameType(_e_gametype.plo));
            _holder._shoGameButton.onClick.AddListener(() => SetGameType(_e_gametype.sho));
            _holder._sngGameButton.onClick.AddListener(() => SetGameType(_e_gametype.sng));
            _holder._mttGameButton.onClick.AddListener(() => SetGameType(_e_gametype.mtt));
        }

        public override void InitData(int clubNo, string role)
        {
            base.InitData(clubNo, role);
            // Visibility comes from ClubManager's stored role for the club, not from the role
            // argument: masters get disband, others get leave.
            var isMaster = ModuleClub.IsMaster(LazySingleton<ClubManager>.Instance.GetRole(_clubNo));
            _holder._leaveClubButton.gameObject.SetActive(isMaster == false);
            _holder._disbandClubButton.gameObject.SetActive(isMaster == true);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Main_REQ(_clubNo, GameType);
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_club.P_Club_Admin_Main_RES pClubAdminMainRES:
                    ResMain(pClubAdminMainRES);
                    break;
            }
        }

        void ResMain(P_Club_Admin_Main_RES res)
        {
            // The server time is converted to local time and shown as a date only.
            _holder._dateText.text = GlobalTimeManager.GetYearMonthDayString(GlobalTimeManager.ToLocalTime(res.time));
            _holder._gameTitleText.text = ModuleGameType.ToGameString(res.game_ty);
            _holder._gameTitleText.color = GlobalFunction.GetColor(Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(res.game_ty).COMMON_TEXT);
            _holder._gameDataText.text = GlobalFunction.DisplayNumerical(res.game_cnt);
            _holder._handDataText.text = GlobalFunction.DisplayNumerical(res.hand_cnt);
            _holder._feeDataText.text = GlobalFunction.DisplayCash(res.club_no, res.fee);
            _holder._insuranceDataText.text = GlobalFunction.DisplayCash(res.club_no, res.insurance);
            _holder._overlayDataText.text = GlobalFunction.DisplayCash(res.club_no, res.overlay);
            _holder._revenueDataText.text = GlobalFunction.DisplayCash(res.club_no, res.revenue);
            // OnChangeGameType then replaces the title set above using the GameType field, while
            // row visibility follows the type in the response.
            OnChangeGameType(res.game_ty);
        }

        void SetGameType(_e_gametype gameType)
        {
            // The figures are blanked right after the request, so values of the previous type
            // never appear under the new title while the response is pending.
            GameType = gameType;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Main_REQ(_clubNo, GameType);
            ClearInfo();
            OnChangeGameType(gameType);
        }

        void OnChangeGameType(_e_gametype gameType)
        {
            _holder._gameTitleText.text = ModuleGameType.ToGameString(GameType);
            _holder._gameTitleText.color = GlobalFunction.GetColor(Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(GameType).COMMON_TEXT);
            // mtt shows overlay and revenue. sng shows none of the three rows. all shows all
            // three. Any other type, such as nlh, plo or sho, shows insurance and revenue without
            // overlay.
            switch (gameType)
            {
                case _e_gametype.mtt:
                    _holder._insuranceGo.SetActive(false);
                    _holder._overlayGo.SetActive(true);
                    _holder._revenueGo.SetActive(true);
                    break;

                case _e_gametype.sng:
                    _holder._insuranceGo.SetActive(false);
                    _holder._overlayGo.SetActive(false);
                    _holder._revenueGo.SetActive(false);
                    break;

                default:
                    if (gameType == _e_gametype.all)
                    {
                        _holder._insuranceGo.SetActive(true);
                        _holder._overlayGo.SetActive(true);
                        _holder._revenueGo.SetActive(true);
                    }
                    else
                    {
                        _holder._insuranceGo.SetActive(true);
                        _holder._overlayGo.SetActive(false);
                        _holder._revenueGo.SetActive(true);
                    }
                    break;
            }
        }

        void ClearInfo()
        {
            _holder._gameTitleText.text = string.Empty;
            _holder._gameDataText.text = string.Empty;
            _holder._handDataText.text = string.Empty;
            _holder._feeDataText.text = string.Empty;
            _holder._insuranceDataText.text = string.Empty;
            _holder._overlayDataText.text = string.Empty;
            _holder._revenueDataText.text = string.Empty;
        }
    }
}
