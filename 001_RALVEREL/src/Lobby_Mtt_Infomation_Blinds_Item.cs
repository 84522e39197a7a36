/*
 * Fills one row of a tournament blind-level table with the level, blinds, ante and interval. The
 * row is tinted yellow for the current level and white otherwise. SetDisp shows the normal content
 * and hides the end-of-day part. SetEndLv does the reverse and shows a localized end-of-day label.
 * SixPlusHo shows only the small blind, while other games show "sb/bb".
 */
using UnityEngine;
using UnityEngine.UI;

using static RALVEREL.lcs;
using Localization;
using Util;
using DanielLochner.Assets.SimpleScrollSnap;

namespace RALVEREL
{
    public class Lobby_Mtt_Infomation_Blinds_Item : MonoBehaviour
    {
        #region RefAttributes
        [SerializeField]
        private GameObject _contentObj;

        [SerializeField]
        private Text _level_text;

        [SerializeField]
        private Text _blinds_text;

        [SerializeField]
        private Text _ante_text;

        [SerializeField]
        private Text _minute_text;

        [SerializeField]
        private GameObject _current_level_obj;

        [SerializeField]
        private GameObject _endLvObj;

        [SerializeField]
        private Text _endLvText;
		#endregion RefAttributes

		#region FieldMembers
		/// <summary>
		/// Club number that is passed to every chip format call. It is stored before the null
		/// check, so it updates even when data_ is null.
		/// </summary>
		private int _club_no = -1;
		#endregion FieldMembers

		#region MemberMethods
		public void SetDisp(int club_no_, bool current_level_yn_, int level_, P_Blind data_, _e_si_no si_no_)
        {
            _club_no = club_no_;

            // With null data, the row's texts, colors and visibility stay as they were.
            if (data_ == null)
            {
                return;
            }
            
            if (_contentObj.IsAssigned())
            {
                _contentObj.SetActive(true);
            }
            if (_endLvObj.IsAssigned())
            {
                _endLvObj.SetActive(false);
            }
            
            Color color = GlobalFunction.GetColor("#FFFFFF", "#000000FF");
            if (current_level_yn_)
            {
                color = GlobalFunction.GetColor("#FFEF67", "#000000FF");
            }

            // The current-level marker and the yellow tint both follow current_level_yn_.
            _current_level_obj.SetActive(current_level_yn_);
            _level_text.text = GlobalFunction.DisplayNumerical(level_);
            if (ModuleGameType.ToGame(si_no_) == _e_game.SixPlusHo)
            {
                _blinds_text.text = string.Format("{0}", GlobalFunction.DisplayGameChip(true, _club_no, data_.sb));
            }
            else
            {
                _blinds_text.text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(true, _club_no, data_.sb), GlobalFunction.DisplayGameChip(true, _club_no, data_.bb));
            }
            _ante_text.text = GlobalFunction.DisplayGameChip(true, _club_no, data_.ante);
            // The interval is in seconds and is formatted by DisplayTime.
            _minute_text.text = DisplayTime(data_.interval);

            _level_text.color = color;
            _blinds_text.color = color;
            _ante_text.color = color;
            _minute_text.color = color;
        }

        /// <summary>
        /// Formats seconds as minutes:seconds with two-digit seconds, so 125 becomes "2:05" and 60
        /// becomes "1:00". Zero goes through DisplayNumerical instead.
        /// </summary>
        private string DisplayTime(int secs_)
        {
            if (secs_ == 0)
            {
                return GlobalFunction.DisplayNumerical(secs_ / 60);
            }

            int minutes_ = secs_ / 60;
            int secs__ = secs_ % 60;

            return string.Format("{0}:{1}", minutes_, secs__.ToString("D2"));
        }

        public void SetEndLv(int day)
        {
            if (_contentObj.IsAssigned())
            {
                _contentObj.SetActive(false);
            }
            if (_endLvObj.IsAssigned())
            {
                _endLvObj.SetActive(true);
            }

            // The key is built from the day number, so day 2 reads label_end_day_2.
            _endLvText.text = string.Format(LocalizationService.Instance.GetTextByKey($"label_end_day_{day}"));
        }
		#endregion MemberMethods
	}
}
