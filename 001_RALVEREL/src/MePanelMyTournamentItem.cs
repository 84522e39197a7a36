/*
 * Draws one row of the player's tournament history and opens its hand history on click. SetDisp
 * keeps the row's packet and fills the title, end date, status, hand count and prize from it. A
 * rank of -1 means in progress, 0 means stopped, and a positive rank is a finishing place. The
 * click handler reuses the same packet to open the hand-history popup.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.tour;
using Localization;

namespace RALVEREL
{
	public class MePanelMyTournamentItem : MonoBehaviour
	{
		#region Unity Editor
		[SerializeField] private Button _showHandHistoryButton = null;
		[SerializeField] private Text _titleText = null;
		[SerializeField] private Text _endDateText = null;
		[SerializeField] private Text _statusText = null;
		[SerializeField] private Text _myHandText = null;
		[SerializeField] private Text _myPrizeText = null;
		#endregion

		/// <summary>
		/// Set only by SetDisp; the click handler reads it.
		/// </summary>
		private lcs.P_Pub_Hnd_Hst_Game _pk;

		private void Start()
		{
			_showHandHistoryButton.onClick.AddListener(OnClickShowHandHistory);
		}

		public void SetDisp(MePanelMyTournamentScroll.ModelData modelData)
		{
			// A null model leaves the row showing whatever it showed before.
			if (modelData == null)
			{
				return;
			}

			_pk = modelData.data;

			UIUtil.SetTextWithEllipsis(_titleText, _pk.name);

			// Only rank -1 counts as in progress for the end date; an end_time of 0 also shows "in
			// progress".
			bool isAvailable = (_pk.rank == -1);

			_endDateText.text = isAvailable || _pk.end_time == 0 ? 
				LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_history_inprogress") 
				: GlobalTimeManager.GetTimeString_monthDD_year_hhmm(_pk.end_time);

			// Rank 0 shows the stopped label in red. Any other negative rank shows "in progress",
			// and a positive rank shows the number with its ordinal suffix, e.g. 3 plus
			// GetRankOrdinalTailName(3).
			if (_pk.rank == 0)
			{
				_statusText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_stopped");
				_statusText.color = GlobalFunction.GetColor("#DA3232", "#000000FF");
			}
			else
			{
				if (_pk.rank < 0)
				{
					_statusText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_history_inprogress");
				}
				else
				{
					_statusText.text = $"{_pk.rank}{GlobalFunction.GetRankOrdinalTailName(_pk.rank)}";
				}

				_statusText.color = GlobalFunction.GetColor("#303030", "#000000FF");
			}

			_myHandText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hands2"), _pk.hand_cnt);

			// Prize priority: any negative rank shows "in progress", an empty prize shows "no
			// prize", and otherwise the prize text is shown in orange.
			if (_pk.rank < 0)
			{
				UIUtil.SetTextWithEllipsis(_myPrizeText, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_history_inprogress"));
				_myPrizeText.color = GlobalFunction.GetColor("#303030", "#000000FF");
			}
			else if (string.IsNullOrEmpty(_pk.my_prize))
			{
				UIUtil.SetTextWithEllipsis(_myPrizeText, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_no_prize"));
				_myPrizeText.color = GlobalFunction.GetColor("#303030", "#000000FF");
			}
			else
			{
				UIUtil.SetTextWithEllipsis(_myPrizeText, _pk.my_prize);
				_myPrizeText.color = GlobalFunction.GetColor("#FF931F", "#000000FF");
			}
		}

		private void OnClickShowHandHistory()
		{
			// Rows with zero hands open nothing.
			if (_pk.hand_cnt == 0)
			{
				return;
			}

			FSMonoSingleton<PopupManager>.Instance.ShowHandHistoryPopup(-1, 0, _pk.hand_cnt, _pk.si_no, _pk.max_seat, _pk.tour_no, 0, 0, 0, _pk.name, false, _pk.is_final_satellite_stage, _pk.brand, _e_bounty.none, true);
		}
	}
}
