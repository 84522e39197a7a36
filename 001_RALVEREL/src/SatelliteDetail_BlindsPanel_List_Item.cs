/*
 * Fills one blind-level row of the blinds list: the level number, blinds, ante and interval in
 * minutes. Each text is written to both a normal and a selected layout, and only one of the two is
 * shown, depending on whether the row is the current level.
 */
using Com.TheFallenGames.OSA.DataHelpers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class SatelliteDetail_BlindsPanel_List_Item : MonoBehaviour
	{
		[SerializeField] private GameObject _normal_obj;
		[SerializeField] private GameObject _slected_obj;
		[SerializeField] private Text _level_text;
		[SerializeField] private Text _blinds_text;
		[SerializeField] private Text _ante_text;
		[SerializeField] private Text _minute_text;

		[SerializeField] private Text _selected_level_text;
		[SerializeField] private Text _selected_blinds_text;
		[SerializeField] private Text _selected_ante_text;
		[SerializeField] private Text _selected_minute_text;

		int _club_no = -1;

		public void SetDisp(int club_no_, bool current_level_yn_ , int level_, lcs.P_Blind data_ , _e_si_no si_no_)
		{
			// The club number is stored even when data_ is null; a null row then returns with its
			// texts unchanged.
			_club_no = club_no_;

			if (null == data_)
				return;

			// Exactly one of the two layouts is active, so writing both text sets keeps whichever
			// is shown up to date.
			_normal_obj.SetActive(!current_level_yn_);
			_slected_obj.SetActive(current_level_yn_);

			_level_text.text = _selected_level_text.text = GlobalFunction.DisplayNumerical((long)level_);

			// SixPlusHo rows show only the small blind; other games show "sb/bb".
			if (ModuleGameType.ToGame(si_no_) == _e_game.SixPlusHo)
			{
				_blinds_text.text = _selected_blinds_text.text = string.Format("{0}", GlobalFunction.DisplayGameChip(true, _club_no, data_.sb));
			}
			else
			{
				_blinds_text.text = _selected_blinds_text.text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(true, _club_no, data_.sb), GlobalFunction.DisplayGameChip(true, _club_no, data_.bb));
			}
			_ante_text.text = _selected_ante_text.text = GlobalFunction.DisplayGameChip(true, _club_no, data_.ante);
			_minute_text.text = _selected_minute_text.text = DisplayTime(data_.interval);
		}

		/// <summary>
		/// Converts seconds to whole minutes by integer division, zero-padded to two digits: 300
		/// gives "05", 90 gives "01", 3600 gives "60". Zero goes through DisplayNumerical instead.
		/// </summary>
		string DisplayTime(int secs_)
		{
			if (0 == secs_)
				return GlobalFunction.DisplayNumerical((long)(secs_ / 60));

			var minute = (secs_ / 60);
			return string.Format("{0}", minute.ToString("D2"));
		}
	}

}
