/*
 * Shows the club-wide admin summary (games, hands, fee, insurance, overlay, revenue) filtered by
 * game type, with a leave or disband action chosen by role. A game-type button stores the choice
 * in GameType, sends a new main request, blanks the numbers and updates the title and row
 * visibility at once. The later P_Club_Admin_Main_RES fills the numbers back in. GameType lives on
 * the component, so a later InitData requests the last chosen filter rather than all.
 */
using UnityEngine;

namespace RALVEREL
{
	public class LobbyClubAdminPanelSuperAgent : LobbyClubAdminPanel
	{
		protected _e_gametype GameType = _e_gametype.all;
		
		#region MonoBehaviour
		
		protected override void Start()
		{
			base.Start();
			
			_holder._allGameButton.onClick.AddListener(() => { SetGameType(_e_gametype.all); });
			_holder._nlhGameButton.onClick.AddListener(() => { SetGameType(_e_gametype.nlh); });
			_holder._ploGameButton.onClick.AddListener(() => { SetGameType(_e_gametype.plo); });
			_holder._shoGameButton.onClick.AddListener(() => { SetGameType(_e_gametype.sho); });
			_holder._sngGameButton.onClick.AddListener(() => { SetGameType(_e_gametype.sng); });
			_holder._mttGameButton.onClick.AddListener(() => { SetGameType(_e_gametype.mtt); });
		}
		
		#endregion
		
		public override void InitData(int clubNo, string role)
		{
			base.InitData(clubNo, role);
			var isMaster = ModuleClub.IsMaster(LazySingleton<ClubManager>.Instance.GetRole(_clubNo));
			// Masters see disband and never leave; every other role sees leave and never disband.
			_holder._leaveClubButton.gameObject.SetActive(!isMaster);
			_holder._disbandClubButton.gameObject.SetActive(isMaster);

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Main_REQ(_clubNo, GameType);
		}
		

		#region Res
		
		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			if (pk is lcs_club.P_Club_Admin_Main_RES res)
			{
				ResMain(res);
			}
		}
		
		private void ResMain(lcs_club.P_Club_Admin_Main_RES res)
		{
			_holder._dateText.text = GlobalTimeManager.GetYearMonthDayString(GlobalTimeManager.ToLocalTime(res.time, true));
			_holder._gameTitleText.text = ModuleGameType.ToGameString(res.game_ty);
			_holder._gameTitleText.color = GlobalFunction.GetColor(Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(res.game_ty).COMMON_TEXT, "#000000FF");
			_holder._gameDataText.text = GlobalFunction.DisplayNumerical(res.game_cnt);
			_holder._handDataText.text = GlobalFunction.DisplayNumerical(res.hand_cnt);
			_holder._feeDataText.text = GlobalFunction.DisplayCash(res.club_no, res.fee);
			_holder._insuranceDataText.text = GlobalFunction.DisplayCash(res.club_no, res.insurance);
			_holder._overlayDataText.text = GlobalFunction.DisplayCash(res.club_no, res.overlay);
			_holder._revenueDataText.text = GlobalFunction.DisplayCash(res.club_no, res.revenue);
			
			// The title written just above is rewritten here from the stored GameType, while row
			// visibility follows res.game_ty, so the two can differ if the response carries a type
			// other than the stored one.
			OnChangeGameType(res.game_ty);
			
		}

		#endregion
		
		private void SetGameType(_e_gametype gameType)
		{
			GameType = gameType;
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Main_REQ(_clubNo, GameType);
			ClearInfo();
			OnChangeGameType(gameType);
		}
		
		private void OnChangeGameType(_e_gametype gameType)
		{
			// Title and color come from the GameType field, not from the gameType parameter.
			_holder._gameTitleText.text = ModuleGameType.ToGameString(GameType);
			_holder._gameTitleText.color = GlobalFunction.GetColor(Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(GameType).COMMON_TEXT, "#000000FF");
			
			switch (gameType)
			{
				// Example: mtt shows overlay and revenue but hides insurance; sng hides all three;
				// all shows all three. nlh, plo and sho fall to default, which shows insurance and
				// revenue and hides overlay.
				case _e_gametype.mtt:
				{
					_holder._insuranceGo.SetActive(false);
					_holder._overlayGo.SetActive(true);
					_holder._revenueGo.SetActive(true);
					break;
				}
				case _e_gametype.sng:
				{
					_holder._insuranceGo.SetActive(false);
					_holder._overlayGo.SetActive(false);
					_holder._revenueGo.SetActive(false);
					break;
				}
				case _e_gametype.all:
				{
					_holder._insuranceGo.SetActive(true);
					_holder._overlayGo.SetActive(true);
					_holder._revenueGo.SetActive(true);
					break;
				}
				default:
				{
					_holder._insuranceGo.SetActive(true);
					_holder._overlayGo.SetActive(false);
					_holder._revenueGo.SetActive(true);
					break;
				}
			}
		}
		
		private void ClearInfo()
		{
			// The date text is left as is; the title cleared here is refilled right after by
			// OnChangeGameType in SetGameType.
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
