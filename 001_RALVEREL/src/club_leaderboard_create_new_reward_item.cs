/*
 * Drives one rank row in the list of leaderboard rewards being created: it keeps that rank's
 * P_Club_TLB_Reward and shows its type label plus one of three editors (chip amount, merchandise
 * text or membership choice). InitData must run first, since every other method reads the stored
 * reward and index. Each change of type or value is written into the reward and then reported to
 * _parent through Reward_Edit with this row's index, so the parent's list stays in step with the
 * row. Type selection, membership selection and delete are blocked by IsEditEnable, which asks the
 * open create-new popup whether editing is allowed.
 */
using UnityEngine;
using UnityEngine.UI;

using Localization;
using static RALVEREL.lcs_base;
using System.Linq;
using System.Text.RegularExpressions;

namespace RALVEREL
{
    public class club_leaderboard_create_new_reward_item : MonoBehaviour
    {
        [SerializeField] private club_leaderboard_create_new_panel _parent = null;
        [SerializeField] private Text _rank_text = null;
        [SerializeField] private Text _reward_type_text = null;
        [SerializeField] private Button _reward_type_btn = null;
        [SerializeField] private GameObject[] _reward_types_obj = null;
        [SerializeField] private GGInputFieldBtn _reward_chips_inputfield = null;
        [SerializeField] private Text _reward_membership_text = null;
        [SerializeField] private InputField _reward_merchandise_inputfield = null;
        [SerializeField] private Button _delete_btn = null;

        /// <summary>
        /// Zero-based position in the parent's reward list, used both for the displayed rank and as
        /// the key in every Reward_Edit and Reward_Del call; -1 until InitData runs.
        /// </summary>
        private int _item_idx = -1;
        /// <summary>
        /// The reward this row edits; the type-change and input handlers write into it before
        /// reporting to the parent.
        /// </summary>
        P_Club_TLB_Reward _item_info;

        /// <summary>
        /// Last chip text that passed OnValueChanged_ChipAmount, returned in place of any new text
        /// that gets rejected; starts as "0".
        /// </summary>
        private string _before_chipamount = "0";

        /// <summary>
        /// The order matters: the reward and index must be set before SetCurrencyType, which
        /// reports to the parent using both, and SetRewardAmount fills the editor that
        /// SetCurrencyType has just made visible.
        /// </summary>
        public void InitData(int item_idx_, P_Club_TLB_Reward item_)
        {
            _item_info = item_;

            UpdateItemIdx(item_idx_);
            SetCurrencyType();

            SetRewardAmount();

            _reward_chips_inputfield.SetInteractive(IsEditEnable());
            _reward_merchandise_inputfield.interactable = IsEditEnable();
            _reward_type_btn.interactable = IsEditEnable();
            _delete_btn.interactable = IsEditEnable();
        }

        public void UpdateItemIdx(int item_idx_)
        {
            _item_idx = item_idx_;
            // The rank is one-based, so index 0 shows as "1".
            _rank_text.text = GlobalFunction.DisplayNumerical(_item_idx + 1);
        }

        public void UpdateRewardType(int selected_idx_)
        {
            // Rejects indexes outside the reward-type enum, such as an index from a filter list
            // longer than the enum, before the int is cast to it.
            if (0 > selected_idx_ || (int)_e_leaderbard_reward_type.max <= selected_idx_)
            {
                HSDebug.ErrLog("Leaderboard", $"UpdateGameType idx_:{selected_idx_}");
                return;
            }
            
            // Switching to chips resets the amount to 0; switching to merchandise changes only the
            // type; switching to membership takes the first membership entry's gp_no as the
            // default.
            if(_e_leaderbard_reward_type.chip == (_e_leaderbard_reward_type)selected_idx_)
            {
                _item_info.reward_ty = _e_currency.club_chip;
                _item_info.reward_amount = 0;
            }
            else if(_e_leaderbard_reward_type.merchandise == (_e_leaderbard_reward_type)selected_idx_)
            {
                _item_info.reward_ty = _e_currency.merchandise;
            }
            else if (_e_leaderbard_reward_type.membership == (_e_leaderbard_reward_type)selected_idx_)
            {
                DataManager.DataManager_SendMembership.Data membership_data = DataManager.SendMembership.Get(0);
                _item_info.reward_ty = _e_currency.membership;
                _item_info.reward_amount = membership_data.gp_no;
            }

            // SetCurrencyType reports the new type to the parent, and SetRewardAmount then
            // refreshes the editor for that type.
            SetCurrencyType();
            SetRewardAmount();
        }

        /// <summary>
        /// Callback from the membership filter popup; idx_ is a position in SendMembership's list,
        /// and the reward stores that entry's gp_no.
        /// </summary>
        public void UpdateMembership(int idx_)
        {
            DataManager.DataManager_SendMembership.Data membership_data = DataManager.SendMembership.Get(idx_);
            
            _item_info.reward_amount = membership_data.gp_no;
            SetRewardAmount();
            _parent.Reward_Edit(_item_idx, _e_currency.membership, membership_data.gp_no);
        }

        /// <summary>
        /// Maps the stored currency back to the filter's reward-type enum so the current type can
        /// be preselected; an unknown currency is logged and treated as chips.
        /// </summary>
        private _e_leaderbard_reward_type GetCurrencyType()
        {
            switch(_item_info.reward_ty)
            {
                case _e_currency.club_chip: return _e_leaderbard_reward_type.chip;
                case _e_currency.merchandise: return _e_leaderbard_reward_type.merchandise;
                case _e_currency.membership: return _e_leaderbard_reward_type.membership;
            }

            HSDebug.ErrLog("Leaderboard", $"SetCurrencyType _item_info.reward_ty:{_item_info.reward_ty}");
            return _e_leaderbard_reward_type.chip;
        }

        /// <summary>
        /// Besides setting the label, each case reports the type to the parent; merchandise is
        /// reported with amount 0 and its text. An unknown currency returns before the editor
        /// objects are toggled, so they keep their previous state.
        /// </summary>
        private void SetCurrencyType()
        {
            switch (_item_info.reward_ty)
            {
                case _e_currency.club_chip: 
                    _reward_type_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_chips");
                    _parent.Reward_Edit(_item_idx, _e_currency.club_chip, _item_info.reward_amount);
                    break;
                case _e_currency.merchandise: 
                    _reward_type_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_reward_merchandise");
                    _parent.Reward_Edit(_item_idx, _e_currency.merchandise, 0, _item_info.reward_txt);
                    break;
                case _e_currency.membership:
                    _reward_type_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_reward_membership");
                    _parent.Reward_Edit(_item_idx, _e_currency.membership, _item_info.reward_amount);
                    break;
                default: 
                    HSDebug.ErrLog("Leaderboard", $"SetCurrencyType _item_info.reward_ty:{_item_info.reward_ty}");
                    return;
            }

            // _reward_types_obj is indexed by the reward-type enum values, and only the object
            // matching the stored currency stays active.
            _reward_types_obj[(int)_e_leaderbard_reward_type.chip].SetActive(_e_currency.club_chip == _item_info.reward_ty);
            _reward_types_obj[(int)_e_leaderbard_reward_type.merchandise].SetActive(_e_currency.merchandise == _item_info.reward_ty);
            _reward_types_obj[(int)_e_leaderbard_reward_type.membership].SetActive(_e_currency.membership == _item_info.reward_ty);
        }

        private void SetRewardAmount()
        {
            switch(_item_info.reward_ty)
            {
                case _e_currency.club_chip:
                    _reward_chips_inputfield.InitData  ( GGInputFieldBtn.GetPlainTextForClubChip(_item_info.reward_amount)
                        ,new GGInputFieldBtn.OnConvertDisplayText(OnConvertDisplayText)
                        ,new GGInputFieldBtn.OnValueChanged      (OnValueChanged_ChipAmount)
                        ,new GGInputFieldBtn.OnChangeEnd         (OnChangeEndChipAmount));
                    break;
                case _e_currency.merchandise: _reward_merchandise_inputfield.SetTextWithoutNotify(_item_info.reward_txt); break;
                case _e_currency.membership: 
                    // For memberships reward_amount holds a gp_no rather than a quantity, so the
                    // entry is looked up by gp_no to build its label.
                    DataManager.DataManager_SendMembership.Data membership_data = DataManager.SendMembership.GetByGpNo((int)_item_info.reward_amount);
                    _reward_membership_text.text = DataManager.SendMembership.GetLocalizedString(membership_data.grade, membership_data.day, false, false);
                    break;
            }
        }

        /// <summary>
        /// Editing is refused only when the create-new popup is open, in edit mode and not
        /// announced; if that popup cannot be found, editing is allowed.
        /// </summary>
        private bool IsEditEnable()
        {
            club_leaderboard_create_new_popup create_new_popup = (club_leaderboard_create_new_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardCreateNew, -1);
            if (null != create_new_popup)
            {
                if (true == create_new_popup.Edit_yn &&
                    false == create_new_popup.Announce_yn)
                {
                    return false;
                }
            }

            return true;
        }

        public void OnClickSelectRewardType()
        {
            if (false == IsEditEnable())
                return;

            // The popup opens on the entry whose etc value equals the current reward type, and the
            // chosen index is passed to UpdateRewardType.
            FilterInfo info = FilterDataHelper.GetFilterInfo(_e_filter_type.ClubLeaderboardReward);
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(
                  info
                , info.data.FirstIndexOf(data => GetCurrencyType() == (_e_leaderbard_reward_type)data.etc).ValidateIndex(0)
                , UpdateRewardType);
        }

        public void OnClickSelectMembership(int idx_)
        {
            if (false == IsEditEnable())
                return;

            var datas = DataManager.SendMembership.Datas;

            // Preselects the membership whose gp_no equals the stored amount; list positions match
            // those used by UpdateMembership.
            int idx = datas.FirstIndexOf(data => data.gp_no == _item_info.reward_amount).ValidateIndex(0);

            var filter = new FilterInfo
            {
                title = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_reward_membership"),
                data = datas.Select(x => new FilterInfo.Data
                {
                    field = DataManager.SendMembership.GetLocalizedString(x.grade, x.day, false, false)
                }).ToArray()
            };

            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(filter, idx, UpdateMembership);
        }

        /// <summary>
        /// Parses the plain text into a chip amount using the club's currency, then formats it for
        /// display with that club's cash formatting.
        /// </summary>
        public string OnConvertDisplayText(string plain_text_)
        {
            long chip_amount = GlobalFunction.MoneyInput(plain_text_, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_parent.GetClubNo()));
            return GlobalFunction.DisplayCash(_parent.GetClubNo(), chip_amount);
        }

        /// <summary>
        /// Commits the edited amount once input ends, parsing it the same way as the display
        /// conversion.
        /// </summary>
        public void OnChangeEndChipAmount(string plain_text_)
        {
            _item_info.reward_amount = GlobalFunction.MoneyInput(plain_text_, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_parent.GetClubNo()));
            _parent.Reward_Edit(_item_idx, _e_currency.club_chip, _item_info.reward_amount);
        }

        public void OnChangeEndMerchandise()
        {
            _item_info.reward_txt = _reward_merchandise_inputfield.text;
            _parent.Reward_Edit(_item_idx, _e_currency.merchandise, 0, _item_info.reward_txt);
        }

        /// <summary>
        /// Filters each keystroke. Example: "12.345" has the three digits "345" after the dot, so
        /// the previous accepted text is returned. Text that is empty after filtering is returned
        /// as is and does not replace _before_chipamount.
        /// </summary>
        public string OnValueChanged_ChipAmount(string input_text_)
        {
            // Keeps only digits, '.' and '|' characters.
            string input_text = Regex.Replace(input_text_, "[^0-9|.]", "");

            if (false == string.IsNullOrEmpty(input_text))
            {
                int key_int_index = input_text.IndexOf(".");
                if (-1 != key_int_index)
                {
                    string point = input_text.Substring(key_int_index + 1);
                    if (2 < point.Length)
                    {
                        return _before_chipamount;
                    }
                }

                // The 100,000,000 cap is parsed with the same club currency as the input, so both
                // values are compared in the same units.
                long max = GlobalFunction.MoneyInput("100,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_parent.GetClubNo()));
                long input = GlobalFunction.MoneyInput(input_text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_parent.GetClubNo()));
                if (max < input)
                {
                    return _before_chipamount;
                }

                _before_chipamount = input_text;
            }

            return input_text;
        }

        public void OnValueChanged_merchandise()
        {
            // Strips '|' and '`' from the merchandise text, writing it back without raising
            // another change event.
            _reward_merchandise_inputfield.SetTextWithoutNotify(Regex.Replace(_reward_merchandise_inputfield.text, "[|`]", ""));
        }

        public void OnClickDelete()
        {
            if (false == IsEditEnable())
                return;

            // Removal is left to the parent, which receives this row's current index.
            _parent.Reward_Del(_item_idx);
        }
    }
}
