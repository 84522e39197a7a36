/*
 * Sets up four quick-bet buttons for the player's betting turn. SetMultiBB uses big-blind
 * multiples and SetMultiPot uses pot percentages. Each loads its presets, overrides them from
 * saved PlayerPrefs values, and computes a target chip amount per slot from the P_Select_CMD
 * snapshot. AddData caps that amount at the player's chips, picks a label and stores the result in
 * _datas, which is rebuilt on every call. SetButton then configures the four ActionButtons and
 * their disabled counterparts. Awake and OnEnable hide every button until one of the set methods
 * shows them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class PreciseControls : MonoBehaviour
    {
        /// <summary>
        /// State for one slot. money is the amount on top of the player's current bet, and
        /// SetButton adds curBets back. chipChanged is true when the amount was capped at the
        /// player's chips, and max_bet_setting marks a slot whose preset means max.
        /// </summary>
        public struct _s_data
        {
            public bool isTour;
            public _e_select_flag btnFlag;
            public IInGameChipDispData DispData;
            public long money;
            public bool chipChanged;
            public bool max_bet_setting;

            public _s_data(bool isTour_, _e_select_flag btnFlag_, IInGameChipDispData dispData, long money_, bool chipChanged_, bool max_bet_set_)
            {
                isTour = isTour_;
                btnFlag = btnFlag_;
                DispData = dispData;
                money = money_;
                chipChanged = chipChanged_;
                max_bet_setting = max_bet_set_;
            }
        }
        /// <summary>
        /// Negative sentinels stored in the preset lists in place of a multiplier.
        /// </summary>
        public enum _e_precise : int
        {
            none = 0,
            all_in = -1,
            pot = -2,
            max = -3,
        }

        [SerializeField] private ActionButton[] _btnActs = null;
        [SerializeField] private DisableActionButton[] _disable_btnActs = null;
        private List<_s_data> _datas = new List<_s_data>();
        /// <summary>
        /// Stored in tenths of a big blind, as the division by 10 in CalcCeilingMultiBB and the
        /// label show: 20 is 2 BB and 25 is 2.5 BB.
        /// </summary>
        private List<int> _presetMultiBB;
        /// <summary>
        /// Percentages of the pot. SetMultiPot treats 10000 as the max flag, and
        /// CalcCeilingMultiPot treats it as the whole pot for Omaha.
        /// </summary>
        private List<int> _presetMultiPot = new List<int> { 33, 50, 75, 100 };
        private int _club_no = -1; //동호회 id


        private void Awake()
        {
            for (int i = 0; i < _btnActs.Length; i++)
            {
                _btnActs[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < _disable_btnActs.Length; i++)
            {
                _disable_btnActs[i].gameObject.SetActive(false);
            }
        }


        private void clear()
        {
            _datas.Clear();
        }

        /// <summary>
        /// Hides everything again on each enable, so buttons from an earlier turn stay hidden until
        /// a set call rebuilds them.
        /// </summary>
        private void OnEnable()
        {
            for (int i = 0; i < _btnActs.Length; i++)
            {
                _btnActs[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < _disable_btnActs.Length; i++)
            {
                _disable_btnActs[i].gameObject.SetActive(false);
            }
        }

        /// <summary> click으로 배팅금 변경시키는 베팅 버튼 세팅 </summary>
        public void SetMultiBB(long gcKey_, bool isTour_, int club_no_, _e_si_no siNo_, int _btnIdx_, _e_select_flag[] btnFlag_, gcs_co.P_Select_CMD cmd_, long bb_, NHPLOInputController inputController_)
        {
            _club_no = club_no_;
            // Holdem and SixPlusHo default to 2, 3 and 4 BB, other games to 2, 2.5 and 3 BB; the
            // last slot is pot in both cases.
            if (_e_game.Holdem == ModuleGameType.ToGame(siNo_) || _e_game.SixPlusHo == ModuleGameType.ToGame(siNo_))
            {
                _presetMultiBB = new List<int> { 20, 30, 40, (int)_e_precise.pot };
            }
            else
            {
                _presetMultiBB = new List<int> { 20, 25, 30, (int)_e_precise.pot };
            }

            for (int i = 0; i < _presetMultiBB.Count; i++)
            {
                // For a saved slot, 1000 means pot, and 2000 means max in Holdem and SixPlusHo but
                // pot elsewhere. Any other value is taken as tenths of a BB.
                if (PlayerPrefs.HasKey(string.Format("custom_bet_bb_value_{0}", i)))
                {
                    var data = PlayerPrefs.GetInt(string.Format("custom_bet_bb_value_{0}", i));
                    if (data == 1000)
                        _presetMultiBB[i] = (int)_e_precise.pot; 
                    else if (data == 2000) // 각 배팅시 최대값을 설정일때.
                        _presetMultiBB[i] = (_e_game.Holdem == ModuleGameType.ToGame(siNo_) || _e_game.SixPlusHo == ModuleGameType.ToGame(siNo_)) ? (int)_e_precise.max : (int)_e_precise.pot;
                    else
                        _presetMultiBB[i] = data;
                }
            }

            if (_btnActs == null)
                return;

            // callMoney is what the player needs to match the top stake, and pot counts that call
            // as already made. Example: topStakes 400, curBets 100 and curTotalPot 1000 give call
            // 300 and pot 1300.
            long callMoney = cmd_.topStakes - cmd_.curBets;
            long pot = cmd_.curTotalPot + callMoney;

            clear();
            long lastAddMoney = 0;
            // Slots are built in order 0 to 3 so that _datas lines up with _btnActs by index.
            // lastAddMoney keeps the largest capped amount seen.
            AddData(0, siNo_, true, bb_, cmd_, isTour_, btnFlag_[_btnIdx_], 0, CalcCeilingMultiBB(bb_, pot, cmd_.rSelect.maxRaiseChip, callMoney, cmd_.curBets, 0), 0, 0, (_presetMultiBB[0] == (int)_e_precise.max), ref lastAddMoney);  
            AddData(1, siNo_, true, bb_, cmd_, isTour_, btnFlag_[_btnIdx_], 0, CalcCeilingMultiBB(bb_, pot, cmd_.rSelect.maxRaiseChip, callMoney, cmd_.curBets, 1), 0, 0, (_presetMultiBB[1] == (int)_e_precise.max), ref lastAddMoney);
            AddData(2, siNo_, true, bb_, cmd_, isTour_, btnFlag_[_btnIdx_], 0, CalcCeilingMultiBB(bb_, pot, cmd_.rSelect.maxRaiseChip, callMoney, cmd_.curBets, 2), 0, 0, (_presetMultiBB[2] == (int)_e_precise.max), ref lastAddMoney);
            AddData(3, siNo_, true, bb_, cmd_, isTour_, btnFlag_[_btnIdx_], 0, CalcCeilingMultiBB(bb_, pot, cmd_.rSelect.maxRaiseChip, callMoney, cmd_.curBets, 3), 0, 0, (_presetMultiBB[3] == (int)_e_precise.max), ref lastAddMoney);
            SetButton(isTour_, siNo_, gcKey_, _club_no, cmd_, bb_, _btnIdx_, btnFlag_, inputController_);  
        }

        // bb_배팅의 상한선에 해당하는 금액을 구한다.
        // pot_: pot + call금액 
        // maxRaiseChip_ : player 최대 체크 머니.
        // callChips_: 전에 진행되는 상위 벳팅
        private long CalcCeilingMultiBB(long bb_, long pot_, long maxRaiseChip_, long callChips_, long cur_bets_, int idx_)
        {
            // The pot preset returns pot_ plus the call again. With pot 1300 and call 300 that is
            // 1600; the all-in and max presets return maxRaiseChip_ instead.
            if (_presetMultiBB[idx_] == (int)_e_precise.pot) return pot_ + callChips_;
            else if (_presetMultiBB[idx_] == (int)_e_precise.all_in || _presetMultiBB[idx_] == (int)_e_precise.max) return maxRaiseChip_;
            // The target total bet of preset/10 BB minus what is already in. For example, bb 100,
            // preset 25 and cur_bets 50 give 250 − 50 = 200.
            return bb_ * _presetMultiBB[idx_] / 10 - cur_bets_;
        }

        /// <summary> pot의 상한 금액을 구한다. </summary>    
        private long CalcCeilingMultiPot(_e_si_no siNo_, long pot_, int idx_)
        {
            // For Omaha, a 10000 preset returns the pot unchanged, without percentage math or
            // rounding.
            if ((ModuleGameType.IsOmaha(siNo_)) && 10000 == _presetMultiPot[idx_])
                return pot_;

            double res = 0;
            // The two factors of 1000 cancel, leaving pot × percent / 100 in float; for example,
            // pot 1300 at 33 gives 429. With no saved setting the value is truncated, a saved 0
            // rounds it up, and any other saved value uses Math.Round, which sends halves to the
            // even neighbour (2.5 becomes 2).
            float _percentage = ((float)pot_ * _presetMultiPot[idx_] * 1000) / (100 * 1000);
            if (PlayerPrefs.HasKey("custom_bet_nearest_blind"))
            {
                if (PlayerPrefs.GetInt("custom_bet_nearest_blind", 0) == 0)
                {
                    res = Math.Ceiling(_percentage);
                }
                else
                {
                    res = Math.Round(_percentage);
                }
            }
            else
            {
                res = Math.Truncate(_percentage);
            }

            return (long)res;
        }

        /// <summary>
        /// Picks each button's label. Pot shows "Pot", and all-in shows "Pot" in Omaha and "All-In"
        /// elsewhere. Other BB presets show preset/10 formatted with the invariant culture, so 25
        /// becomes "2.5". The capped and uncapped branches differ only for an Omaha 100% slot,
        /// which reads "Pot" only when uncapped.
        /// </summary>
        private IInGameChipDispData GetPercentDisplayData(int idx_, bool chipChanged_, _e_si_no siNo_, bool isMultiBB_, long userMoney_, long pot_, long money_, long callMoney_, long bb_, long curBets_)
        {
            bool isPLO = ModuleGameType.IsOmaha(siNo_);

            if (false == chipChanged_)
            {
                if (isMultiBB_)
                {
                    if (_presetMultiBB[idx_] == (int)_e_precise.pot)
                        return new InGameChipDispDataFixed("Pot");
                    else if (_presetMultiBB[idx_] == (int)_e_precise.all_in)
                        return new InGameChipDispDataFixed(isPLO ? "Pot" : "All-In");
                    else
                        return new InGameChipDispDataFixedBB((_presetMultiBB[idx_] / 10.0f).ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    if (isPLO && 100 == _presetMultiPot[idx_])
                        return new InGameChipDispDataFixed("Pot");
                    return new InGameChipDispDataFixed(string.Format("{0}%", _presetMultiPot[idx_]));
                }
            }
            else
            {
                if (isMultiBB_)
                {
                    if (_presetMultiBB[idx_] == (int)_e_precise.pot)
                        return new InGameChipDispDataFixed("Pot");
                    else if (_presetMultiBB[idx_] == (int)_e_precise.all_in)
                        return new InGameChipDispDataFixed(isPLO ? "Pot" : "All-In");
                    else
                        return new InGameChipDispDataFixedBB((_presetMultiBB[idx_] / 10.0f).ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    return new InGameChipDispDataFixed(string.Format("{0}%", _presetMultiPot[idx_]));
                }
            }
        }

        /// <summary> click으로 배팅금 변경시키는 베팅 버튼 세팅 </summary>
        public void SetMultiPot(long gcKey_, bool isTour_, int club_no_, _e_si_no siNo_, int _btnIdx_, _e_select_flag[] btnFlag_, gcs_co.P_Select_CMD cmd_, long bb_, NHPLOInputController inputController_)
        {
            _club_no = club_no_;
            // Only slots that have a saved "custom_bet_per_value_i" are overridden. The defaults
            // 33, 50, 75 and 100 stay otherwise, and overrides persist across calls because the
            // list is a field.
            for (int i = 0; i < _presetMultiPot.Count; i++)
            {
                if (PlayerPrefs.HasKey(string.Format("custom_bet_per_value_{0}", i)))
                {
                    _presetMultiPot[i] = PlayerPrefs.GetInt(string.Format("custom_bet_per_value_{0}", i));
                }
            }

            if (_btnActs == null)
                return;

            long callMoney = cmd_.topStakes - cmd_.curBets;
            long pot = cmd_.curTotalPot + callMoney;

            clear();
            long lastAddMoney = 0;
            // A slot's amount is its share of the pot plus the call. For example, pot 1300 at 50%
            // gives 650 + 300 = 950 on top of the current bet. A preset of 10000 flags the slot as
            // max.
            AddData(0, siNo_, false, 0, cmd_, isTour_, btnFlag_[_btnIdx_], pot, CalcCeilingMultiPot(siNo_, pot, 0) + callMoney, callMoney, cmd_.curBets, (_presetMultiPot[0] == 10000), ref lastAddMoney);
            AddData(1, siNo_, false, 0, cmd_, isTour_, btnFlag_[_btnIdx_], pot, CalcCeilingMultiPot(siNo_, pot, 1) + callMoney, callMoney, cmd_.curBets, (_presetMultiPot[1] == 10000), ref lastAddMoney);
            AddData(2, siNo_, false, 0, cmd_, isTour_, btnFlag_[_btnIdx_], pot, CalcCeilingMultiPot(siNo_, pot, 2) + callMoney, callMoney, cmd_.curBets, (_presetMultiPot[2] == 10000), ref lastAddMoney);
            AddData(3, siNo_, false, 0, cmd_, isTour_, btnFlag_[_btnIdx_], pot, CalcCeilingMultiPot(siNo_, pot, 3) + callMoney, callMoney, cmd_.curBets, (_presetMultiPot[3] == 10000), ref lastAddMoney);

            SetButton(isTour_, siNo_, gcKey_, _club_no, cmd_, bb_, _btnIdx_, btnFlag_, inputController_);
        }

        /// <summary> 하단 베팅 버튼 초기화 </summary>
        private void AddData(int btnIdx_, _e_si_no siNo_, bool isMultiBB_, long bb_, gcs_co.P_Select_CMD cmd_, bool isTour_, _e_select_flag btnFlag_, long pot_, long money_, long callMoney_, long curBets_, bool max_bet_set_, ref long lastAddMoney_)
        {
            // Caps the amount at userChip and sets b when capping happened. For example, userChip
            // 800 and money 950 store 800 with chipChanged true.
            bool b = false;
            if (money_ >= cmd_.userChip)
            {
                b = true;
                money_ = cmd_.userChip;
            }

            IInGameChipDispData dispData = GetPercentDisplayData(btnIdx_, b, siNo_, isMultiBB_, cmd_.userChip, pot_, money_ - callMoney_, callMoney_, bb_, cmd_.curBets);
            // Keeps the running maximum amount across the slots of one set call.
            lastAddMoney_ = lastAddMoney_ < money_ ? money_ : lastAddMoney_;
            _datas.Add(new _s_data(isTour_, btnFlag_, dispData, money_, b, max_bet_set_));
        }
        /// <summary>
        /// Always walks four slots, so _btnActs needs at least four entries; slots beyond _datas
        /// are hidden.
        /// </summary>
        private void SetButton(bool isTour_, _e_si_no siNo_, long gcKey_, int club_no_, gcs_co.P_Select_CMD cmd_, long bb_, int _btnIdx_, _e_select_flag[] btnFlag_, NHPLOInputController inputController_)
        {
            int i = 0;
            for (i = 0; i < 4; ++i)
            {
                _btnActs[i].GetComponent<Button>().interactable = true;
                _btnActs[i].gameObject.SetActive(i < _datas.Count);

                if (i < _datas.Count)
                {
                    // A slot is disabled when its total stake, money plus curBets, is below the
                    // minimum bet (for a bet action) or the minimum raise. Example: raiseChip 600,
                    // money 400 and curBets 100 give 600 > 500, so the slot is disabled.
                    bool isDisable = (_datas[i].btnFlag == _e_select_flag.CO_BTN_BET ? cmd_.rSelect.betChip : cmd_.rSelect.raiseChip) > _datas[i].money + cmd_.curBets;
                    if (ModuleGameType.IsOmaha(siNo_))
                    {
                        // Omaha also disables any slot whose total stake exceeds maxRaiseChip.
                        if (cmd_.rSelect.maxRaiseChip < _datas[i].money + cmd_.curBets)
                            isDisable = true;
                    }
                    _btnActs[i].SetButton(isTour_, gcKey_, club_no_, cmd_, _btnIdx_, btnFlag_, inputController_, _datas[i].chipChanged, _datas[i].money + cmd_.curBets, _datas[i].DispData, _datas[i].max_bet_setting);
                    _btnActs[i].gameObject.GetComponent<GGButtonEx>().SetDisable(isDisable);

                    // The disabled-look buttons are configured only when exactly four are
                    // assigned, and each is shown only while its slot is disabled.
                    if (null != _disable_btnActs && _disable_btnActs.Length == 4)
                    {
                        _disable_btnActs[i].SetButton(isTour_, gcKey_, club_no_, cmd_, _btnIdx_, btnFlag_, inputController_, _datas[i].chipChanged, _datas[i].money + cmd_.curBets, _datas[i].DispData, _datas[i].max_bet_setting);
                        _disable_btnActs[i].gameObject.SetActive(isDisable);
                    }    
                }
            }

        }
    }
}
