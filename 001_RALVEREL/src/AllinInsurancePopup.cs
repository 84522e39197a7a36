/*
 * Drives the all-in insurance offer popup. It reads the offer packet and table context from the
 * popup parameters, lays out the outs cards seven per row, and lets the player deselect outs and
 * pick a premium on a slider before buying, cancelling or timing out. Card selection changes
 * _outs_cnt, which feeds the odds tables in GetOutsMultiply. CalcMaxPremium and then
 * CalcMinPremium derive the slider range from it, and DisplayPayout and DisplayMandatoryMsg redraw
 * from _selected_amount. Slider positions are saved in the table prefs, so a popup reopened in the
 * same stage and betting round restores them. A coroutine sends a timeout or cancel when the timer
 * runs out, and the buy and close handlers stop it first so it cannot send a second request.
 */
using System.Collections;
using System.Collections.Generic;

using SuperScrollView;
using UnityEngine.UI;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Localization;
using DG.Tweening;
using System;

namespace RALVEREL
{
    public class AllinInsurancePopup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Countdown bar; ShowPopup starts it with OnClickSkip as its callback, and OnClickSkip
        /// hides it.
        /// </summary>
        [SerializeField] private TimeSlider_Stick _time_slider = null;
        [SerializeField] private LoopListView2 _view = null;
        [SerializeField] private GameObject _item_go = null;
        [SerializeField] private Text _select_outs_text = null;
        [SerializeField] private Text _odds_text = null;
        [SerializeField] private Text _premium_text = null;
        [SerializeField] private Text _payout_text = null;
        /// <summary>
        /// DisplayMandatoryMsg fills this block's text; SetActive_MandatoryMsg grows or shrinks
        /// _panel_obj by its height when it toggles.
        /// </summary>
        [SerializeField] private GameObject _mandatory_msg_obj = null; // 강제 가입
        [SerializeField] private GameObject _close_btn_obj = null;
        [SerializeField] private Text _confirm_text = null;
        /// <summary>
        /// The player drags this slider; DisplaySlider removes its onValueChanged listener while it
        /// sets values and re-adds it afterwards.
        /// </summary>
        [SerializeField] private Slider _premiunm_slider = null;
        /// <summary>
        /// Gets the same range as the premium slider; its value is saved and restored alongside the
        /// premium but does not feed _selected_amount.
        /// </summary>
        [SerializeField] private Slider _investment_slider = null;
        [SerializeField] private GameObject _command_obj = null;
        [SerializeField] private GameObject _auto_insurance_msg_obj = null;
        [SerializeField] private GameObject _panel_obj = null;

        /// <summary>
        /// One outs card in the grid: card_no is sent back when the card is excluded, name is the
        /// image name used for the sprite, tie marks cards from the chop list, and force_selected
        /// locks the card against toggling.
        /// </summary>
        private struct _s_item
        {
            public ushort card_no;
            public string name;
            public bool selected;
            public bool force_selected;
            public bool tie;
            public _s_item(string name_, bool selected_, bool force_selected_, bool tie_)
            {
                card_no = 0;
                name = name_;
                selected = selected_;
                force_selected = force_selected_;
                tie = tie_;
            }
        }

        /// <summary>
        /// Slider range and step; max is computed first, and both min and unit depend on it.
        /// </summary>
        private struct _s_slider_info
        {
            public long min;
            public long max;
            public long unit;
        }

        private long _gc_key;
        private long _stage_no;
        private List<_s_item> _items = new List<_s_item>();
        /// <summary>
        /// When the offer has at least this many outs, every card is force-selected even without a
        /// mandatory premium.
        /// </summary>
        private const int _c_force_selected_cnt = 14;
        /// <summary>
        /// Card cells per list row; GetListRowCount and OnGetItemByIndex both map item indices
        /// through it.
        /// </summary>
        private const int _c_item_count_per_row = 7;
        private int _club_no = -1;
        private int _item_cnt;      // 총 카드 갯수
        /// <summary>
        /// Index into insurDataList; InitItems resets it to 0, so only the first entry is read
        /// here.
        /// </summary>
        private int _pk_idx;
        private gcs_co.P_AII_Propose_CMD _pk;
        private _e_table_state_t _table_state;
        private _e_game _game;

        private int _outs_cnt;      // 선택된 outs 카드 갯수
        private _s_slider_info _slider_info;
        /// <summary>
        /// Premium currently chosen, snapped to the slider unit; SendAIIProposeReq sends this value
        /// and DisplayPayout shows it.
        /// </summary>
        private long _selected_amount;
        /// <summary>
        /// Handle of the auto-close coroutine, kept so the buy and close handlers can stop it.
        /// </summary>
        private Coroutine _close_routine;

        public AllinInsurancePopup() : base(PopupController.PopupType.AllinInsurance)
        {

        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            if (gameObject == null)
            {
                return false;
            }

            // fullscreen으로 display되어야 함
            transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

            // Parameter Check
            _gc_key = _vParam.GetLong("gc_key");
            _club_no = _vParam.GetInt("club_no");
            _stage_no = _vParam.GetLong("stage_no");
            // The offer packet; most methods below dereference it without a null check, so
            // ShowPopup has to run first.
            _pk = (gcs_co.P_AII_Propose_CMD)_vParam.GetObject("info");
            _table_state = (_e_table_state_t)_vParam.GetInt("table_state");
            _game = (_e_game)(byte)_vParam.GetInt("game");

            // init time slider
            _time_slider.gameObject.SetActive(true);
            // The timer gets the total length and the remaining seconds derived from the server
            // timer.
            _time_slider.Play(_pk.timer.total_secs, GlobalTimeManager.GetSVRemainSecsByTimer(_pk.timer), OnClickSkip);

            // Items have to exist before DisplaySelectOuts, DisplaySlider and the list view run,
            // because all three read _item_cnt and _outs_cnt.
            InitItems(0 < _pk.insurDataList[_pk_idx].mandatory_premium);

            DisplaySelectOuts();
            // init_ true lets DisplaySlider restore saved slider positions from the table prefs.
            DisplaySlider(true);

            _view.InitListView(GetListRowCount(), OnGetItemByIndex);

            // If the mandatory buy already happened, the popup switches straight to the
            // auto-insurance view.
            if (_pk.insurDataList[_pk_idx].is_auto_mandatory)
            {
                OnClickSkip();  // 강제 가입 이미 한 경우
            }

            // Stops any routine left from an earlier ShowPopup so that only one auto-close timer
            // runs.
            StopCoroutine();
            _close_routine = StartCoroutine(AutoClosePopup());
            return true;
        }

        /// <summary>
        /// Rebuilds _items with every outs card selected: lose cards first, then chop cards marked
        /// tie. It resets _outs_cnt to the full count. Cards are force-selected when mandaory_yn_
        /// is true or when the total reaches _c_force_selected_cnt. For example, 10 outs without a
        /// mandatory premium stay toggleable, while 14 or more are all locked.
        /// </summary>
        private void InitItems(bool mandaory_yn_ = false)
        {
            _pk_idx = 0;
            _item_cnt = _pk.insurDataList[_pk_idx].outsLoseCardValList.Count + _pk.insurDataList[_pk_idx].outsChopCardValList.Count;
            _outs_cnt = _item_cnt;
            _items.Clear();
            foreach (ushort card_no in _pk.insurDataList[_pk_idx].outsLoseCardValList)
            {
                _s_item item = new _s_item();
                Card card = new Card(card_no);
                item.name = card.ToHHImageFileName();
                item.selected = true;
                item.force_selected = mandaory_yn_ == false && _c_force_selected_cnt > _item_cnt ? false : true;
                item.tie = false;
                item.card_no = card_no;
                _items.Add(item);
            }

            foreach (ushort card_no in _pk.insurDataList[_pk_idx].outsChopCardValList)
            {
                _s_item item = new _s_item();
                Card card = new Card(card_no);
                item.name = card.ToHHImageFileName();
                item.selected = true;
                item.force_selected = mandaory_yn_ == false && _c_force_selected_cnt > _item_cnt ? false : true;
                item.tie = true;
                item.card_no = card_no;
                _items.Add(item);
            }
        }

        /// <summary>
        /// Waits the packet's remain_secs. It then sends timeout when a mandatory premium exists
        /// and cancel otherwise, and closes the popup.
        /// </summary>
        private IEnumerator AutoClosePopup()
        {
            yield return new WaitForSeconds(_pk.timer.remain_secs);
            if (0 != _pk.insurDataList[_pk_idx].mandatory_premium)
            {
                SendAIIProposeReq(_e_aii_buy.timeout);
            }
            else
            {
                SendAIIProposeReq(_e_aii_buy.cancel);
            }
            ClosePopup();
        }

        /// <summary>
        /// Parameterless overload: stops the auto-close routine if one is running and clears the
        /// handle, so a second call does nothing.
        /// </summary>
        public void StopCoroutine()
        {
            if (null != _close_routine)
            {
                StopCoroutine(_close_routine);
                _close_routine = null;
            }
        }

        /// <summary>
        /// Ceiling division of the card count by the row width: 15 cards give 15/7 = 2 full rows,
        /// plus 1 row for the leftover card, so 3 rows.
        /// </summary>
        private int GetListRowCount()
        {
            return _item_cnt / _c_item_count_per_row + (0 == (_item_cnt % _c_item_count_per_row) ? 0 : 1);
        }

        /// <summary>
        /// Only when a mandatory premium exists: releasing the slider sends a buying request with
        /// the current _selected_amount.
        /// </summary>
        public void OnPointerUpPremiumSlider()
        {
            if (0 != _pk.insurDataList[_pk_idx].mandatory_premium)
            {
                SendAIIProposeReq(_e_aii_buy.buying);
            }
        }

        /// <summary>
        /// Recomputes the range and places both sliders. On first display it restores saved
        /// positions when HasAiiInfo matches this stage and round; otherwise it uses
        /// CalcInvestment. The range is set before the values because Unity's Slider clamps value
        /// to minValue..maxValue.
        /// </summary>
        private void DisplaySlider(bool init_ = false)
        {
            // Removing the listener first keeps the value assignments below from firing
            // OnChangeSlideValue in the middle of the update.
            _premiunm_slider.onValueChanged.RemoveAllListeners();
            // Max comes first because CalcMinPremium derives both min and unit from
            // _slider_info.max.
            CalcMaxPremium();
            CalcMinPremium();
            _premiunm_slider.minValue = _slider_info.min;
            _premiunm_slider.maxValue = _slider_info.max;

            _investment_slider.minValue = _slider_info.min;
            _investment_slider.maxValue = _slider_info.max;

            // 슬라이드바 수치 지정
            if (false == init_ || false == HasAiiInfo())
            {
                _selected_amount = CalcInvestment();
                _premiunm_slider.value = _selected_amount;
                _investment_slider.value = _selected_amount;
            }
            else
            {
                long premiunm_amount = 0L;
                long investment_amount = 0L;
                GetAiiInfo(ref premiunm_amount, ref investment_amount);

                _premiunm_slider.value = premiunm_amount;
                _investment_slider.value = investment_amount;

                // Called directly because the listener is detached; it snaps the restored value
                // into _selected_amount and saves it again.
                OnChangeSlideValue();
            }

            _premiunm_slider.onValueChanged.AddListener((float value) =>
            {
                OnChangeSlideValue();
            });

            DisplayPayout(false);
            DisplayMandatoryMsg();
        }

        /// <summary>
        /// Shows the message in two cases. With a mandatory premium, it shows the river text in the
        /// third betting state and the amount text otherwise. When some outs are deselected, it
        /// shows the amount from Calc_Sub_Premium. In all other cases it hides the message. The
        /// close button is hidden whenever a mandatory premium exists. If the text child is
        /// missing, the method returns before touching either visibility.
        /// </summary>
        private void DisplayMandatoryMsg()
        {
            // 강제 가입
            bool mandaory_yn = 0 < _pk.insurDataList[_pk_idx].mandatory_premium ? true : false;

            Transform copy_text = _mandatory_msg_obj.transform.Find("Text (TMP)");
            if (null == copy_text)
            {
                return;
            }

            if (true == mandaory_yn)
            {
                if (_e_table_state_t.CO_STATE_BET_THIRD == _table_state) // 리버(프리미엄 보험)
                {
                    copy_text.GetComponent<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_ai_mandatory_premium");
                }
                else
                {
                    copy_text.GetComponent<Text>().text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_ai_mandatory_insurance"), GlobalFunction.DisplayCash(_club_no, _pk.insurDataList[_pk_idx].mandatory_premium));
                }
            }
            else if (_outs_cnt != _item_cnt)
            {
                mandaory_yn = true;
                long premium = GetPremium();
                premium = Calc_Sub_Premium(premium);
                copy_text.GetComponent<Text>().text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_ai_mandatory_insurance"), GlobalFunction.DisplayCash(_club_no, premium));
            }

            SetActive_MandatoryMsg(mandaory_yn);
            _close_btn_obj.SetActive(0 < _pk.insurDataList[_pk_idx].mandatory_premium ? false : true);
        }

        /// <summary>
        /// Label, then the selected count in green, then the total count.
        /// </summary>
        private void DisplaySelectOuts()
        {
            _select_outs_text.text = string.Format("{0} <color=#89FF3A>{1}</color> / {2}", LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ai_select_outs"), _outs_cnt, _item_cnt);
        }

        /// <summary>
        /// Payout is the premium times the multiplier for the selected outs, truncated. In Holdem,
        /// 5 outs give 6.0, so a premium of 100 pays 600. The confirm button repeats the premium.
        /// </summary>
        private void DisplayPayout(bool compensate_)
        {
            decimal multiply = GetOutsMultiply(_outs_cnt);
            long premium = GetPremium(compensate_);
            long payout = (long)(premium * multiply);
            _odds_text.text = GUtilConvert.ToString(multiply);
            _premium_text.text = GlobalFunction.DisplayGameChip(false, _club_no, premium);
            _payout_text.text = GlobalFunction.DisplayGameChip(false, _club_no, payout);
            _confirm_text.text = GlobalFunction.DisplayGameChip(false, _club_no, premium);
        }

        // for constant slide
        private long CalcInvestment()
        {
            // Default premium: investmentChip divided by the selected multiplier, rounded up, plus
            // any mandatory premium. When some cards are deselected, 1/multiplier of the
            // deselected cards is subtracted from the divisor first. Example: Holdem,
            // investmentChip 1000, all 10 outs selected gives 1000 / 2.5 = 400.
            long investment;
            if (_outs_cnt == _item_cnt)
            {
                investment = (long)ceiling_max_premium(_pk.insurDataList[_pk_idx].investmentChip / GetOutsMultiply(_outs_cnt), 10) + _pk.insurDataList[_pk_idx].mandatory_premium;
            }
            else
            {
                investment = (long)ceiling_max_premium(_pk.insurDataList[_pk_idx].investmentChip / (GetOutsMultiply(_outs_cnt) - 1.0m / (GetOutsMultiply(_item_cnt - _outs_cnt))), 10) + _pk.insurDataList[_pk_idx].mandatory_premium;
            }

            // If that exceeds the range, the midpoint of min and max is used instead, rounded up.
            if (investment > _slider_info.max)
            {
                investment = (long)ceiling_max_premium((_slider_info.min + (_slider_info.max + 0.0m)) / 2.0m, 10);
            }
            return investment;
        }

        /// <summary>
        /// Rounds up to a whole number while looking only at the first decimal digit: val_ is
        /// scaled by 10 and truncated, then divided back and ceiled. 33.33 becomes 333, then 33.3,
        /// then 34; 33.04 becomes 330, then 33.0, so 33.
        /// </summary>
        private decimal ceiling_max_premium(decimal val_, int decimal_multipl_)
        {
            return Math.Ceiling((long)(val_ * decimal_multipl_) / (decimal)decimal_multipl_);
        }

        /// <summary>
        /// Max premium is the smaller of a collateral cap and a pot cap, at least 1 and at least
        /// any mandatory premium. In the turn state the collateral is further divided by (1 +
        /// 1/GetMinMultiply()). In every other state, with all cards selected, the collateral cap
        /// is collateral_chip itself. Deselected cards add a 1/multiplier term to both caps.
        /// </summary>
        private void CalcMaxPremium()
        {
            long max_premium1;
            long max_premium2;

            int no_selected_cnt = _item_cnt - _outs_cnt;
            if (_e_table_state_t.CO_STATE_BET_SECOND == _table_state)       // 턴 페이즈
            {
                if (0 == no_selected_cnt)
                {
                    // GetMinMultiply returns the table's default value, 0.5 in Holdem, so this cap
                    // is collateral / 3 there.
                    max_premium1 = (long)(_pk.insurDataList[_pk_idx].collateral_chip / (1.0m + 1.0m / GetMinMultiply()));
                    max_premium2 = (long)ceiling_max_premium(_pk.insurDataList[_pk_idx].potChip / GetOutsMultiply(_outs_cnt), 10);
                }
                else
                {
                    max_premium1 = (long)(_pk.insurDataList[_pk_idx].collateral_chip / ((1 + 1.0m / GetOutsMultiply(no_selected_cnt)) * (1 + 1.0m / GetMinMultiply())));
                    max_premium2 = (long)ceiling_max_premium(_pk.insurDataList[_pk_idx].potChip / (GetOutsMultiply(_outs_cnt) - 1.0m / (GetOutsMultiply(no_selected_cnt))), 10);
                }

            }
            else
            {     // 리버 페이즈
                if (_outs_cnt == _item_cnt)
                {
                    max_premium1 = _pk.insurDataList[_pk_idx].collateral_chip;
                    max_premium2 = (long)ceiling_max_premium(_pk.insurDataList[_pk_idx].potChip / GetOutsMultiply(_outs_cnt), 10);
                }
                else
                {
                    max_premium1 = (long)(_pk.insurDataList[_pk_idx].collateral_chip / (1.0m + 1.0m / GetOutsMultiply(no_selected_cnt)));
                    max_premium2 = (long)ceiling_max_premium(_pk.insurDataList[_pk_idx].potChip / (GetOutsMultiply(_outs_cnt) - 1.0m / GetOutsMultiply(no_selected_cnt)), 10);
                }

            }
            // Example, river, Holdem with all 4 outs selected, collateral 5000 and pot 2000: the
            // caps are 5000 and ceil(2000 / 8) = 250, so max is 250.
            long max_premium = Math.Max(1, Math.Min(max_premium1, max_premium2));
            if (0 < _pk.insurDataList[_pk_idx].mandatory_premium)
            {
                // A mandatory premium raises the cap so that the forced amount always fits inside
                // the range.
                max_premium = Math.Max(max_premium, _pk.insurDataList[_pk_idx].mandatory_premium);  // 강제 가입
            }
            _slider_info.max = max_premium;
        }

        /// <summary>
        /// Premium divided by the deselected cards' multiplier, rounded up. Returns 0 when nothing
        /// is deselected, because that multiplier is 0.
        /// </summary>
        private long Calc_Sub_Premium(long premium_)
        {
            int no_selected_cnt = _item_cnt - _outs_cnt;

            decimal multiply = GetOutsMultiply(no_selected_cnt);
            if (0.0m >= multiply)
            {
                return 0L;
            }
            else
            {
                return (long)ceiling_max_premium((premium_ + 0.0m) / multiply, 10);
            }
        }

        /// <summary>
        /// Lowest slider value, chosen by the decade of the max premium: a max of 250 gives 10, and
        /// 50000 gives 500.
        /// </summary>
        private long Get_Min_Premium(long max_premium_)
        {
            if (100 > max_premium_)
            {
                return 1;
            }
            else if (1000 > max_premium_)
            {
                return 10;
            }
            else if (10000 > max_premium_)
            {
                return 100;
            }
            else if (100000 > max_premium_)
            {
                return 500;
            }
            else if (1000000 > max_premium_)
            {
                return 2000;
            }
            else if (10000000 > max_premium_)
            {
                return 20000;
            }
            else if (100000000 > max_premium_)
            {
                return 200000;
            }
            else if (1000000000 > max_premium_)
            {
                return 1000000;
            }
            else if (10000000000 > max_premium_)
            {
                return 10000000;
            }
            else
            {
                return 100000000;
            }
        }

        /// <summary>
        /// Slider step, using the same tiers as Get_Min_Premium.
        /// </summary>
        private long Get_Unit(long max_premium_)
        {
            if (100 > max_premium_)
            {
                return 1;
            }
            else if (1000 > max_premium_)
            {
                return 10;
            }
            else if (10000 > max_premium_)
            {
                return 100;
            }
            else if (100000 > max_premium_)
            {
                return 500;
            }
            else if (1000000 > max_premium_)
            {
                return 2000;
            }
            else if (10000000 > max_premium_)
            {
                return 20000;
            }
            else if (100000000 > max_premium_)
            {
                return 200000;
            }
            else if (1000000000 > max_premium_)
            {
                return 1000000;
            }
            else if (10000000000 > max_premium_)
            {
                return 10000000;
            }
            else
            {
                return 100000000;
            }
        }

        /// <summary>
        /// A mandatory premium replaces the tiered minimum, while the step always follows the tiers
        /// of max.
        /// </summary>
        private void CalcMinPremium()
        {
            long min_premium = Get_Min_Premium(_slider_info.max);
            if (0 < _pk.insurDataList[_pk_idx].mandatory_premium)
            {
                min_premium = _pk.insurDataList[_pk_idx].mandatory_premium; // 강제 가입
            }
            _slider_info.min = min_premium;
            _slider_info.unit = Get_Unit(_slider_info.max);
        }

        /// <summary>
        /// Builds one row of up to seven card cells. Slot i shows item rowIndex_ * 7 + i, so row 2,
        /// slot 3 is item 17. Slots past _item_cnt are hidden.
        /// </summary>
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int rowIndex_)
        {
            if (0 > rowIndex_)
            {
                return null;
            }

            LoopListViewItem2 item = listView.NewListViewItem(_item_go.name);
            // Includes inactive children, so slots hidden for an earlier, shorter row are still
            // found and can be shown again.
            var script = item.GetComponentsInChildren<item_AllinInsurance_CardInfo>(true);
            if (null != script)
            {
                for (int i = 0; i < _c_item_count_per_row; i++)
                {
                    if (i < script.Length)
                    {
                        int item_idx = rowIndex_ * _c_item_count_per_row + i;
                        if (item_idx >= _item_cnt)
                        {
                            script[i].gameObject.SetActive(false);
                        }
                        else
                        {
                            script[i].gameObject.SetActive(true);
                            // Cells reset their init flag when re-enabled from the pool, so
                            // binding happens once per display while selection is refreshed every
                            // time.
                            if (false == script[i].IsInit())
                            {
                                script[i].SetItem(item_idx, OnClickItemSelect, _items[item_idx].name, _items[item_idx].tie, _items[item_idx].force_selected);
                            }
                            script[i].UpdateItem(_items[item_idx].selected);
                        }
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Multiplier for an out-of-range count, which is the table's default case: 0.5 for Holdem
        /// and the fallback table, 0.2 for SixPlusHo.
        /// </summary>
        public decimal GetMinMultiply()
        {
            return GetOutsMultiply();
        }

        /// <summary>
        /// Odds by number of outs, with one table for Holdem, one for SixPlusHo and one for any
        /// other game. Values fall as the count rises. A count of 0 returns 0, and negative counts
        /// or counts of 20 and above return the default case.
        /// </summary>
        public decimal GetOutsMultiply(int cnt_ = -1)
        {
            if (_e_game.Holdem == _game)
            {
                switch (cnt_)
                {
                    case 0: return 0.0m;
                    case 1: return 30.0m;
                    case 2: return 16.0m;
                    case 3: return 10.0m;
                    case 4: return 8.0m;
                    case 5: return 6.0m;
                    case 6: return 5.0m;
                    case 7: return 4.0m;
                    case 8: return 3.5m;
                    case 9: return 3.0m;
                    case 10: return 2.5m;
                    case 11: return 2.2m;
                    case 12: return 2.0m;
                    case 13: return 1.8m;
                    case 14: return 1.6m;
                    case 15: return 1.4m;
                    case 16: return 1.2m;
                    case 17: return 1.0m;
                    case 18: return 0.8m;
                    case 19: return 0.6m;
                    default: return 0.5m;
                }
            }
            else if (_e_game.SixPlusHo == _game)
            {
                switch (cnt_)
                {
                    case 0: return 0.0m;
                    case 1: return 20.0m;
                    case 2: return 9.2m;
                    case 3: return 6.5m;
                    case 4: return 4.6m;
                    case 5: return 3.6m;
                    case 6: return 2.86m;
                    case 7: return 2.31m;
                    case 8: return 1.9m;
                    case 9: return 1.58m;
                    case 10: return 1.32m;
                    case 11: return 1.11m;
                    case 12: return 0.95m;
                    case 13: return 0.8m;
                    case 14: return 0.65m;
                    case 15: return 0.55m;
                    case 16: return 0.45m;
                    case 17: return 0.35m;
                    case 18: return 0.3m;
                    case 19: return 0.25m;
                    default: return 0.2m;
                }
            }

            switch (cnt_)
            {
                case 0: return 0.0m;
                case 1: return 24.0m;
                case 2: return 12.0m;
                case 3: return 8.0m;
                case 4: return 6.0m;
                case 5: return 4.5m;
                case 6: return 4.0m;
                case 7: return 3.2m;
                case 8: return 2.7m;
                case 9: return 2.3m;
                case 10: return 2.0m;
                case 11: return 1.7m;
                case 12: return 1.5m;
                case 13: return 1.3m;
                case 14: return 1.2m;
                case 15: return 1.1m;
                case 16: return 1.0m;
                case 17: return 0.8m;
                case 18: return 0.7m;
                case 19: return 0.6m;
                default: return 0.5m;
            }
        }

        /// <summary>
        /// With compensate_ false, the premium is simply _selected_amount.
        /// </summary>
        private long GetPremium(bool compensate_ = false)
        {
            long premium = _selected_amount;
            if (!compensate_)
            {
                return premium;
            }

            long tmp_premiun;
            if (_item_cnt == _outs_cnt)
            {
                tmp_premiun = (long)(_pk.insurDataList[_pk_idx].investmentChip / GetOutsMultiply(_outs_cnt)) + _pk.insurDataList[_pk_idx].mandatory_premium;
            }
            else
            {
                tmp_premiun = (long)(_pk.insurDataList[_pk_idx].investmentChip / ((GetOutsMultiply(_outs_cnt) - 1.0m) / GetOutsMultiply(_item_cnt - _outs_cnt))) + _pk.insurDataList[_pk_idx].mandatory_premium;
            }

            long unit_mul = MathExtensions.SafeDivide(tmp_premiun, _slider_info.unit, 0L) * _slider_info.unit;
            if (0 != tmp_premiun % _slider_info.unit)
            {
                unit_mul += _slider_info.unit;
            }

            if (_slider_info.max < unit_mul)
            {
                unit_mul = (_slider_info.max - _slider_info.min) / 2;
            }
            else
            {
                unit_mul = Math.Max(unit_mul, _slider_info.min);
            }

            return unit_mul;
        }

        /// <summary>
        /// Snaps the slider into _selected_amount. An exact min or max is kept as is, so a bound
        /// that is not a multiple of the unit stays reachable. Other values round to the nearest
        /// unit, with halves away from zero, then clamp to the range. With unit 100, a value of
        /// 1250 gives 12.5, which rounds to 13, so 1300.
        /// </summary>
        public void OnChangeSlideValue()
        {
            if (null == _pk)
            {
                return;
            }

            if (_premiunm_slider.value == _slider_info.min ||
                _premiunm_slider.value == _slider_info.max)
            {
                _selected_amount = (long)_premiunm_slider.value;
            }
            else
            {
                _selected_amount = (long)Math.Round(_premiunm_slider.value / _slider_info.unit, MidpointRounding.AwayFromZero);
                _selected_amount = _selected_amount * _slider_info.unit;

                if (_selected_amount > _slider_info.max)
                {
                    _selected_amount = _slider_info.max;
                }

                if (_selected_amount < _slider_info.min)
                {
                    _selected_amount = _slider_info.min;
                }
            }
            // The raw slider positions are saved, not the snapped amount, tagged with the stage
            // and table state.
            SaveAiiInfo((long)_premiunm_slider.value, (long)_investment_slider.value);

            DisplayPayout(false);
            DisplayMandatoryMsg();
        }

        /// <summary>
        /// Stores the slider positions in the table prefs for this gc key; returns false if the
        /// table is not found.
        /// </summary>
        private bool SaveAiiInfo(long premiunm_amount_, long investment_amount_)
        {
            TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (null == table_info)
            {
                return false;
            }

            HSVariant prefs = new HSVariant();
            prefs.AppendLong("stage_no", _stage_no);
            prefs.AppendInt("table_state", (int)_table_state);
            prefs.AppendLong("premiunm", premiunm_amount_);
            prefs.AppendLong("investment", investment_amount_);
            table_info.AddTablePrefs(TablePref.AiiSlider, prefs);
            return true;
        }

        /// <summary>
        /// True only when saved prefs exist and match the current stage number and table state, so
        /// a new round ignores old positions.
        /// </summary>
        private bool HasAiiInfo()
        {
            TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (null == table_info)
            {
                return false;
            }

            HSVariant prefs = table_info.GetTablePrefs(TablePref.AiiSlider);
            if (null == prefs)
            {
                return false;
            }

            if (_stage_no != prefs.GetLong("stage_no") ||
                (int)_table_state != prefs.GetInt("table_state"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaves both refs unchanged when the table or the prefs are missing.
        /// </summary>
        private void GetAiiInfo(ref long premiunm_amount_, ref long investment_amount_)
        {
            TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (null == table_info)
            {
                return;
            }

            HSVariant prefs = table_info.GetTablePrefs(TablePref.AiiSlider);
            if (null == prefs)
            {
                return;
            }

            premiunm_amount_ = prefs.GetLong("premiunm");
            investment_amount_ = prefs.GetLong("investment");
        }

        /// <summary>
        /// Toggle callback from a card cell. It returns false to refuse deselecting the last
        /// selected out, so at least one out stays chosen.
        /// </summary>
        public bool OnClickItemSelect(int item_idx_)
        {
            // _s_item is a struct, so this is a copy; the change only takes effect once it is
            // written back below.
            var item = _items[item_idx_];
            item.selected = !item.selected;
            if (1 == _outs_cnt && false == item.selected)
            {
                return false;
            }
            _items[item_idx_] = item;
            // The count changes only after the write-back, so a refused click leaves both the list
            // and the count untouched.
            _outs_cnt += item.selected ? 1 : -1; // outs 갯수 갱신
            DisplaySelectOuts();
            // Without init_, the slider resets _selected_amount to CalcInvestment for the new outs
            // count.
            DisplaySlider();
            return true;
        }

        /// <summary>
        /// Resizes _panel_obj by the message's height only when visibility actually changes, so
        /// repeated calls with the same value leave the height alone.
        /// </summary>
        private void SetActive_MandatoryMsg(bool show_)
        {
            var height = show_ == _mandatory_msg_obj.activeSelf ? 0 : (show_ ? 1 : -1) * _mandatory_msg_obj.GetComponent<RectTransform>().sizeDelta.y;
            _panel_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(_panel_obj.GetComponent<RectTransform>().sizeDelta.x, _panel_obj.GetComponent<RectTransform>().sizeDelta.y + height);

            _mandatory_msg_obj.SetActive(show_);
        }

        /// <summary>
        /// Passed to the time slider and called from ShowPopup. It acts only when a mandatory
        /// premium exists, switching to the auto-insurance view: commands are hidden, all cards are
        /// rebuilt as force-selected, and the premium is fixed to the mandatory amount.
        /// </summary>
        public void OnClickSkip()
        {
            // 강제 가입
            if (0 != _pk.insurDataList[_pk_idx].mandatory_premium)
            {
                gameObject.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayNext();
                _command_obj.SetActive(false);

                SetActive_MandatoryMsg(false);
                _auto_insurance_msg_obj.SetActive(true);
                // InitItems resets _outs_cnt to the full count, so the row count and payout below
                // use every card.
                InitItems(true);
                _selected_amount = _pk.insurDataList[_pk_idx].mandatory_premium;
                DisplayPayout(false);
                _view.SetListItemCount(GetListRowCount());
                _view.RefreshAllShownItem();
                _time_slider.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Cancel sends a zero premium and no card list. Other types send GetPremium() plus the
        /// card numbers of deselected items as exclusions.
        /// </summary>
        private void SendAIIProposeReq(_e_aii_buy type_)
        {
            if (_e_aii_buy.cancel == type_)
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_AII_Propose_REQ(_gc_key, _pk.insurDataList[_pk_idx].potIdx, type_, 0L, null);
            }
            else
            {
                List<ushort> exceptOutsCardValList = new List<ushort>();
                foreach (var item in _items)
                {
                    if (false == item.selected)
                    {
                        exceptOutsCardValList.Add(item.card_no);
                    }
                }
                LazySingleton<SocketManager>.Instance.Sender.game_P_AII_Propose_REQ(_gc_key, _pk.insurDataList[_pk_idx].potIdx, type_, GetPremium(), exceptOutsCardValList);
            }
        }

        public void OnClickBuyInsurance()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            SendAIIProposeReq(_e_aii_buy.buy);
            // Stopping the auto-close routine keeps it from sending a timeout or cancel after this
            // buy.
            StopCoroutine();

            ClosePopup();
        }

        public void OnCompleteClose()
        {

        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            SendAIIProposeReq(_e_aii_buy.cancel);
            // Stopped here as well, so the timer cannot send another request after this cancel.
            StopCoroutine();

            ClosePopup();
        }

        /// <summary>
        /// Returns early, without closing, when gameObject is null.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("RunItMultiTimePopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
        }
    }
}
