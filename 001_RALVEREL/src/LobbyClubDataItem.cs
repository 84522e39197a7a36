/*
 * Fills one game row of the club data list: label, state, title, optional time, blinds or buy-in
 * text, buy-in and fee, with money formatted per club number. The game type from si_no decides the
 * layout. Ring games show blinds plus a separate buy-in row, while other games show buy-in text in
 * the blinds slot and hide the buy-in row. The detail button opens a detail popup from the stored
 * record, so SetDisp must have run first.
 */
using static RALVEREL.lcs;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
	public class LobbyClubDataItem : MonoBehaviour
	{
		[SerializeField] private Button _detailButton;
		[SerializeField] private UIGameLabel _gameLabel;
		[SerializeField] private UIGameState _gameState;
		[SerializeField] private Text _gameTimeText;
		[SerializeField] private UITextResize _gameTitleText;
		[SerializeField] private Text _gameBlindsTitleText;
		[SerializeField] private Text _gameBlindsText;
		[SerializeField] private Text _gameBuyInTitleText;
		[SerializeField] private Text _gameBuyInText;
		[SerializeField] private Text _gameFeeText;

		private int _clubNo;
		private P_Data_Game _group_data;
		
		private void Start()
		{
			_detailButton.onClick.AddListener(OnClickDetail);
		}

		public void SetDisp(LobbyClubDataScroll.ModelData modelData)
		{
			// A null model or null record leaves the row as it was.
			if (modelData?.data == null)
				return;

			_clubNo = modelData.clubNo;
			_group_data = modelData.data;
			_gameLabel.SetSiNo(modelData.data.si_no);
			_gameLabel.SetSatelliteStage(modelData.data.satellite_stage);

			// Optional fields are checked with Unity's object truth test, so an unassigned
			// reference is skipped.
			if (_gameTimeText)
			{
				_gameTimeText.text = modelData.data.time;
			}
			
			_gameTitleText.SetText(modelData.data.name);
			_gameState.SetDisp((_e_game_state)modelData.data.state);

			// Non-ring games label the blinds slot as buy-in; among ring games, SixPlusHo gets its
			// own blinds label.
			if (ModuleGameType.IsRing(modelData.data.si_no) == false)
			{
				_gameBlindsTitleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_data_buyin");
			}
			else
			{
				if (ModuleGameType.ToGame(modelData.data.si_no) == _e_game.SixPlusHo)
				{
					_gameBlindsTitleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_button_blinds_2");
				}
				else
				{
					_gameBlindsTitleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_data_blinds");
				}
			}

			if (_gameBlindsText.IsAssigned())
				{
				// Ring games format sb, bb and ante as blinds. MTT games with a positive ante
				// format buy_in, ante and sb as a bounty buy-in. Everything else goes to
				// MttBuyin_String with sb passed as the fee.
				if (ModuleGameType.IsRing(modelData.data.si_no))
				{
					_gameBlindsText.text = GlobalFunction.GetBlind(false, _clubNo, modelData.data.sb, modelData.data.bb, modelData.data.ante, modelData.data.si_no);
				}
				else if (ModuleGameType.IsMtt(modelData.data.si_no) && modelData.data.ante > 0)
				{
					_gameBlindsText.text = GlobalFunction.GetTourBuyinBounty(_clubNo, modelData.data.buy_in, modelData.data.ante, modelData.data.sb);
				}
				else
				{
					_gameBlindsText.text = MttBuyin_String(modelData.data.buy_in, modelData.data.sb);
				}
			}

			if (ModuleGameType.IsRing(modelData.data.si_no))
			{
				// The title's parent is toggled so the whole buy-in row shows or hides together.
				_gameBuyInTitleText.transform.parent.gameObject.SetActive(true);
				_gameBuyInTitleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_data_buyin");
				
				if (_gameBuyInText)
				{
					_gameBuyInText.text = GlobalFunction.DisplayCash(_clubNo, modelData.data.buy_in);
				}
			}
			else
			{
				_gameBuyInTitleText.transform.parent.gameObject.SetActive(false);
			}
			
			if (_gameFeeText)
			{
				_gameFeeText.text = GlobalFunction.DisplayCash(_clubNo, modelData.data.fee);
			}
		}
		
		private string MttBuyin_String(long buyin_, long fee_)
		{
			// A buy-in of 0 or less shows the freeroll label. Otherwise, for example, buy-in 100
			// and fee 10 become the two DisplayCash strings joined as "x + y".
			return buyin_ <= 0 ? string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_freeroll")) : string.Format("{0} + {1}", GlobalFunction.DisplayCash(_clubNo, buyin_), GlobalFunction.DisplayCash(_clubNo, fee_));
		}

		public void OnClickDetail()
		{
			// The detail popup is keyed by club, game option number, si_no and the record's date.
			FSMonoSingleton<PopupManager>.Instance.ShowClubDataDetail(_clubNo, _group_data.game_option_no, _group_data.si_no, _group_data.date);
		}
	}
}
