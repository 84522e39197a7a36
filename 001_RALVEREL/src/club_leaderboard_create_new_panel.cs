/*
 * Builds the club leaderboard form inside a scroll view: title, start and end time, tournament and
 * game type toggles, a buy-in range slider over a fixed amount table, union club targeting and a
 * variable list of reward rows. The owning popup calls InitialSetting, TempleteLoadDisplay or
 * EditDisplay to fill the form, and the panel reads club_no, lb_no, Edit_yn and Announce_yn back
 * from that popup. Union option blocks and reward rows change the scroll content height by their
 * own heights. Each add or removal must therefore keep _rewards, _reward_prefabs and both
 * container heights in step. The confirm handlers validate through CheckInput, renumber reward
 * ranks from 1 and send either a template request or a leaderboard request over the socket.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;

namespace RALVEREL
{
    public class club_leaderboard_create_new_panel : MonoBehaviour
    {
        /// <summary>
        /// Owning popup; it supplies club_no and lb_no and the Edit_yn/Announce_yn flags that
        /// decide which controls stay editable.
        /// </summary>
        [SerializeField] club_leaderboard_create_new_popup _parent;
        /// <summary>
        /// Scroll content whose height OnChangedMainContent adjusts when a union option block is
        /// shown or hidden, or when reward rows are added or removed.
        /// </summary>
        [SerializeField] RectTransform _scroll_content_rect;
        [SerializeField] InputField _title_input_field;

        // UnionLeaderBoard 설정
        public bool _is_union_leaderboard = false;
        [SerializeField] GameObject _union_leaderboard_off_obj;
        [SerializeField] GameObject _union_leaderboard_on_obj;
        [SerializeField] ToggleEffect2[] _union_leaderboard_toggles;
        /// <summary>
        /// True means every club of the union is targeted; _selected_club_name and _club_list
        /// describe a narrower choice and feed DispUnionLeaderBoardText.
        /// </summary>
        bool _selected_all_clubs = true;
        string _selected_club_name = "";
        /// <summary>
        /// SetUnionInfo and callbackChooseTheClubsConfirm assign the caller's list object here
        /// rather than copying it, so both sides refer to the same list.
        /// </summary>
        List<int> _club_list = new List<int>();
        [SerializeField] Text _union_leaderboard_text;
        [SerializeField] Button _select_clubs_btn;

        // Start 설정
        long _start_time_set;
        /// <summary>
        /// Shows _start_time_set, a long produced by GlobalTimeManager.ToSVTime, in the date format
        /// used by SetTime.
        /// </summary>
        [SerializeField] Text _start_time_text;


        // 종료 설정
        long _end_time_set;
        [SerializeField] Text _end_time_text;
        
        /// <summary>
        /// EditDisplay disables this when the leaderboard is not announced;
        /// OnClickDropdownStartTime applies the same rule in code.
        /// </summary>
        [SerializeField] Button _start_time_btn;
        

        // 토너먼트 유형
        [SerializeField] Toggle[] _tour_type_buttons;

        // 게임 유형
        [SerializeField] Toggle _game_type_all_button;
        /// <summary>
        /// Index i corresponds to DataManager leaderboard_gametypes[i] in SetGameTypes and
        /// GetSelectedGameType, so the order must match that array.
        /// </summary>
        [SerializeField] Toggle[] _game_type_buttons;

        // 바이인 설정
        long[] buyins_arr = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100,
            200     , 300       , 400         , 500,      600     , 700, 800, 900, 1000,
            2000      , 3000        , 4000        , 5000      , 6000        , 7000      , 8000        , 9000      , 10000,
            20000, 30000, 40000, 50000, 60000, 70000, 80000, 90000, 100000,
            500000, 1000000, 5000000, 10000000, 50000000, 100000000, 500000000, 1000000000, };

        /// <summary>
        /// Shows the selected minimum and maximum buy-in as "min / max", formatted for the club's
        /// currency.
        /// </summary>
        [SerializeField] Text _min_max_buyins_text;

        /// <summary>
        /// Holds indices into buyins_arr rather than amounts; _l_value and _r_value are cast to int
        /// and looked up, e.g. index 9 is 100 and index 10 is 200.
        /// </summary>
        [SerializeField] TwinSliderEx _buyins_slider;

        // Reward
        List<lcs_base.P_Club_TLB_Reward> _rewards = new List<lcs_base.P_Club_TLB_Reward>();
        /// <summary>
        /// Upper bound on reward rows, enforced by Reward_Add clamping the requested count.
        /// </summary>
        int _max_reward_cnt = 100;
        /// <summary>
        /// Container for reward rows; its height grows or shrinks by _reward_item_height per row.
        /// </summary>
        [SerializeField] RectTransform _reward_rt;
        /// <summary>
        /// Row template; clones are parented next to it under the same parent.
        /// </summary>
        [SerializeField] GameObject _reward_prefab;
        /// <summary>
        /// Instantiated rows, kept index-aligned with _rewards so deletes and rank refreshes
        /// address the same entry.
        /// </summary>
        List<GameObject> _reward_prefabs = new List<GameObject>();
        /// <summary>
        /// Height added per reward row, e.g. adding 3 rows grows both containers by 324.
        /// </summary>
        float _reward_item_height = 108f;
        /// <summary>
        /// EditDisplay addresses entries [0] and [1] directly, so at least two buttons must be
        /// assigned.
        /// </summary>
        [SerializeField] Button[] _reward_add_btns;

        [SerializeField] Text _total_diamonds;
        [SerializeField] Text _total_chips;

        /// <summary>
        /// Label set to the "btn_create" or "btn_edit" text depending on how the form was opened.
        /// </summary>
        [SerializeField] Text _confirm_btn_text;                
        /// <summary>
        /// Linear scan that returns the index of the matching amount, e.g. 100 gives 9. An amount
        /// not in the table returns 0, which maps to the smallest buy-in, 10.
        /// </summary>
        public int GetBuyinsSliderIdx(long buyin_)
        {
            int idx = 0;
            for (int i = 0; i < buyins_arr.Length; i++)
            {
                if (buyins_arr[i] == buyin_)
                {
                    idx = i;
                }
            }

            return idx;
        }


        void Awake()
        {
        }

        /// <summary>
        /// Reads the popup's club_no, which ShowPopup sets before it calls any of the panel's setup
        /// methods.
        /// </summary>
        public int GetClubNo()
        {
            return _parent.club_no;
        }

        /// <summary>
        /// Defaults the start to one hour from now and the end to one day plus one hour from now,
        /// each rounded up to a multiple of 5 minutes. For example, 14:02 becomes 15:05 today and
        /// 15:05 tomorrow; seconds are kept.
        /// </summary>
        void SetInitTime()
        {
            DateTime dt = DateTime.Now;
            dt = dt.AddHours(1);
            int __time_min = dt.Minute % 5;
            if (__time_min != 0)
            {
                __time_min = 5 - __time_min;
            }

            DateTime added_dt = dt.AddMinutes(__time_min);
            // Stored in server time so that CheckInput can compare it with a converted current
            // time.
            _start_time_set = GlobalTimeManager.ToSVTime(added_dt);

            DateTime dt2 = DateTime.Now;
            dt2 = dt2.AddDays(1).AddHours(1);
            int __time_min2 = dt2.Minute % 5;
            if (__time_min2 != 0)
            {
                __time_min2 = 5 - __time_min2;
            }

            DateTime added_dt2 = dt2.AddMinutes(__time_min2);
            _end_time_set = GlobalTimeManager.ToSVTime(added_dt2);
        }

        /// <summary>
        /// Sets up a blank new leaderboard: default times, a buy-in range of 10 to 100, union
        /// options according to the creator's rights, and one reward row.
        /// </summary>
        public void InitialSetting()
        {
            _confirm_btn_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_create");
            SetInitTime();
            SetTime(_start_time_set, _end_time_set);

            _buyins_slider.callback_change_value = OnChangePlayersValue;
            // The callback is hooked first so that later slider moves refresh
            // _min_max_buyins_text; amounts 10 and 100 map to indices 0 and 9.
            _buyins_slider.InitSetting(0, buyins_arr.Length - 1, GetBuyinsSliderIdx(10), GetBuyinsSliderIdx(100), true);

            DispUnionLeaderBoardText();
            // Clubs that are not union creators see neither union block;
            // ShowUnionLeaderBoardOption hides each active one and subtracts its height from the
            // content.
            if (!LazySingleton<ClubManager>.Instance.IsUnionCreator(GetClubNo()))
            {
                ShowUnionLeaderBoardOption(_union_leaderboard_off_obj, false);
                ShowUnionLeaderBoardOption(_union_leaderboard_on_obj, false);
            }
            else
            {
                SetUnionLeaderboard(_is_union_leaderboard);
            }

            // Starts with one empty club-chip row, which Reward_Del never removes, so the form
            // always keeps at least one reward.
            Reward_Add(1, _e_currency.club_chip);
        }

        /// <summary>
        /// Ignores its arguments and reads the slider's current _l_value and _r_value, so it gives
        /// the same result however it is called.
        /// </summary>
        public void OnChangePlayersValue(float l_value_ = 0f, float r_value_ = 0f)
        {
            _min_max_buyins_text.text = string.Format("{0} / {1}", GlobalFunction.DisplayCash(GetClubNo(), buyins_arr[(int)_buyins_slider._l_value]), GlobalFunction.DisplayCash(GetClubNo(), buyins_arr[(int)_buyins_slider._r_value]));
        }

        #region 템플릿 관련

        /// <summary>
        /// Sets the text without firing the input field's change listeners.
        /// </summary>
        void SetTitle(string title_)
        {
            _title_input_field.SetTextWithoutNotify(title_);
        }

        /// <summary>
        /// Stores both times and refreshes their labels; the popup's OnTimePickerConfirm also calls
        /// it, and the second parameter is the end time.
        /// </summary>
        public void SetTime(long start_dt_, long reg_dt_)
        {
            _start_time_set = start_dt_;
            _end_time_set = reg_dt_;

            _start_time_text.text = GlobalTimeManager.GetTimeStringYYMMDDDot_Date(_start_time_set);
            _end_time_text.text = GlobalTimeManager.GetTimeStringYYMMDDDot_Date(_end_time_set);
        }

        /// <summary>
        /// Clears every toggle, then turns on the one whose index equals the enum's byte value;
        /// GetSelectedTourType relies on the same index-to-enum mapping in reverse.
        /// </summary>
        void SetTourType(_e_tlb_tour tour)
        {
            foreach (var item in _tour_type_buttons)
            {
                if (item.isOn)
                {
                    item.SetIsOnWithoutNotify(false);
                }
            }

            _tour_type_buttons[(byte)tour].SetIsOnWithoutNotify(true);
        }

        /// <summary>
        /// Treats an empty list or the complete set as "all" and turns on only the all toggle,
        /// leaving the individual toggles as they are. Otherwise each toggle mirrors membership in
        /// the list and the all toggle is turned off.
        /// </summary>
        void SetGameTypes(List<_e_si_no> gameList)
        {
            if (gameList.Count == 0 || FSMonoSingleton<DataManager>.Instance.IsAllLeaderBoardGameTypes(gameList))
            {
                _game_type_all_button.SetIsOnWithoutNotify(true);
            }
            else
            {
                // The loop is bounded by leaderboard_gametypes, so _game_type_buttons needs at
                // least that many entries.
                for (int i = 0; i < FSMonoSingleton<DataManager>.Instance.leaderboard_gametypes.Length; i++)
                {
                    _game_type_buttons[i].SetIsOnWithoutNotify(gameList.Any(game => game == FSMonoSingleton<DataManager>.Instance.leaderboard_gametypes[i]));
                }
                _game_type_all_button.SetIsOnWithoutNotify(false);
            }
        }

        /// <summary>
        /// Amounts are converted to slider indices; amounts not found in buyins_arr fall back to
        /// index 0.
        /// </summary>
        void SetBuyinSlider(Int64 buyin_start_, Int64 buyin_end_)
        {
            _buyins_slider.callback_change_value = OnChangePlayersValue;
            _buyins_slider.InitSetting(0, buyins_arr.Length - 1, GetBuyinsSliderIdx(buyin_start_), GetBuyinsSliderIdx(buyin_end_), true);
        }

        /// <summary>
        /// Applies union settings from a template or an existing leaderboard. For non-creators it
        /// calls SetActive directly, so here the scroll content height is not reduced.
        /// </summary>
        void SetUnionInfo(bool is_union_, bool all_club_at_union_, string sel_1_club_name_, ref List<int> club_list_)
        {
            _is_union_leaderboard = is_union_;
            _selected_all_clubs = all_club_at_union_;
            _selected_club_name = sel_1_club_name_;
            _club_list = club_list_;

            DispUnionLeaderBoardText();
            if (!LazySingleton<ClubManager>.Instance.IsUnionCreator(GetClubNo()))
            {
                _union_leaderboard_off_obj.SetActive(false);
                _union_leaderboard_on_obj.SetActive(false);
            }
            else
            {
                SetUnionLeaderboard(_is_union_leaderboard);
            }
        }

        //상금 초기화
        void SetRewards(ref List<lcs_base.P_Club_TLB_Reward> reward_list_)
        {
            for (int i = 0; i < reward_list_.Count; i++)
            {
                Reward_Add(1, reward_list_[i].reward_ty, reward_list_[i].reward_amount, reward_list_[i].reward_txt);
            }
            OnRewardChagned();
        }

        #endregion

        /// <summary>
        /// Fills the form from a template but uses fresh default times from SetInitTime instead of
        /// times from the template. Rewards come only from the template, since InitialSetting's
        /// default row is not added here.
        /// </summary>
        public void TempleteLoadDisplay(lcs.P_Club_TLB_Template templete_info_)
        {
            _confirm_btn_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_create");
            SetTitle(templete_info_.title);

            SetInitTime();
            SetTime(_start_time_set, _end_time_set);

            SetTourType(templete_info_.tour_ty);

            SetGameTypes(templete_info_.game_list);

            SetBuyinSlider(templete_info_.buyin_start, templete_info_.buyin_end);

            SetUnionInfo(templete_info_.is_union, templete_info_.all_club_at_union, templete_info_.sel_1_club_name, ref templete_info_.club_list);

            SetRewards(ref templete_info_.reward_list);

            // Opens the time picker straight away in template mode, seeded with the default start
            // and end times.
            FSMonoSingleton<PopupManager>.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.club_leaderboard_templete, 0, 0, 0, _start_time_set, _end_time_set);
        }

        /// <summary>
        /// Loads an existing leaderboard with its stored times. Most controls are then made
        /// interactive only when Announce_yn is true. The argument is taken by ref so that its
        /// club_list and reward_list fields can be passed on by ref.
        /// </summary>
        public void EditDisplay(ref lcs_club.P_Club_TLB_Manage_View_RES info_)
        {
            _confirm_btn_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_edit");
            SetTitle(info_.title);

            SetTime(info_.start_dt, info_.end_dt);
            SetTourType(info_.tour_ty);
            SetGameTypes(info_.game_list);

            SetBuyinSlider(info_.buyin_start, info_.buyin_end);
            SetUnionInfo(info_.is_union, info_.all_club_at_union, info_.sel_1_club_name, ref info_.club_list);

            //상금 초기화
            SetRewards(ref info_.reward_list);

            // Both union toggles follow the announced flag, like the other controls below.
            _union_leaderboard_toggles[0].interactive = _parent.Announce_yn;
            _union_leaderboard_toggles[1].interactive = _parent.Announce_yn;
            foreach (var item in _tour_type_buttons)
            {
                item.interactable = _parent.Announce_yn;
            }
            for (int i = 0; i < _game_type_buttons.Length; i++)
            {
                _game_type_buttons[i].interactable = _parent.Announce_yn;
            }
            _game_type_all_button.interactable = _parent.Announce_yn;

            // The slider is locked only when editing a leaderboard that is not announced;
            // otherwise its interactivity is left as it was.
            if (_parent.Edit_yn && !_parent.Announce_yn)
            {
                _buyins_slider.SetInteractive(false);
            }

            _select_clubs_btn.interactable = _parent.Announce_yn;
            _start_time_btn.interactable = _parent.Announce_yn;

            _reward_add_btns[0].interactable = _parent.Announce_yn;
            _reward_add_btns[1].interactable = _parent.Announce_yn;
        }

        /// <summary>
        /// Counts only the individual game toggles; the all toggle is not included.
        /// </summary>
        int GetSelectedGameTypeCnt()
        {
            int cnt = 0;
            for (int i = 0; i < _game_type_buttons.Length; i++)
            {
                if (_game_type_buttons[i].isOn)
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Returns none when toggle 0 is on or when every other toggle is on. Otherwise it returns
        /// the first toggle that is on, cast to the enum. For example, with toggles 1 and 2 both on
        /// out of [0,1,2] the result is none; with only 2 on it is the enum value 2.
        /// </summary>
        _e_tlb_tour GetSelectedTourType()
        {
            if (_tour_type_buttons[0].isOn)
            {
                return _e_tlb_tour.none;
            }
            // 전체를 선택한 경우 __e_tlb_tour.none 으로 전송한다.
            var isAll = true;
            for (int i = 1; i < _tour_type_buttons.Length; i++)
            {
                if (!_tour_type_buttons[i].isOn)
                {
                    isAll = false;
                    break;
                }
            }
            if (isAll)
            {
                return _e_tlb_tour.none;
            }

            for (int i = 0; i < _tour_type_buttons.Length; i++)
            {
                if (_tour_type_buttons[i].isOn)
                {
                    return (_e_tlb_tour)(byte)i;
                }
            }
            return _e_tlb_tour.none;
        }

        /// <summary>
        /// Returns an empty list when the all toggle is on, which SetGameTypes reads back as "all".
        /// Otherwise it lists the game types of the toggles that are on, in toggle order.
        /// </summary>
        List<_e_si_no> GetSelectedGameType()
        {
            List<_e_si_no> sel_game_list = new List<_e_si_no>();
            if (_game_type_all_button.isOn)
            {
                return sel_game_list;
            }

            for (int i = 0; i < _game_type_buttons.Length; i++)
            {
                if (_game_type_buttons[i].isOn)
                {
                    sel_game_list.Add(FSMonoSingleton<DataManager>.Instance.leaderboard_gametypes[i]);
                }
            }

            var ret_all_game = FSMonoSingleton<DataManager>.Instance.IsAllLeaderBoardGameTypes(sel_game_list);

            return sel_game_list;
        }

        #region 동적 높이 조절 관련

        /// <summary>
        /// Does nothing if the object is already in the requested state, so its height is never
        /// counted twice. For example, hiding an active block 120 high shrinks the content by 120.
        /// </summary>
        void ShowUnionLeaderBoardOption(GameObject obj_, bool show_ = true)
        {
            if (obj_.activeSelf == show_)
            {
                return;
            }

            float add_height = obj_.GetComponent<RectTransform>().sizeDelta.y;
            if (!show_)
            {
                add_height *= -1;
            }
            obj_.SetActive(show_);
            OnChangedMainContent(add_height);
        }

        /// <summary>
        /// Keeps the width and adds the signed delta to the content height.
        /// </summary>
        void OnChangedMainContent(float add_height_)
        {
            _scroll_content_rect.sizeDelta = new Vector2(_scroll_content_rect.sizeDelta.x, _scroll_content_rect.sizeDelta.y + add_height_);
        }

        #endregion

        #region 상금 템플릿 관련
        /// <summary>
        /// Clamps the count so the total never exceeds _max_reward_cnt. For example, with 98 rows a
        /// request for 5 becomes 5 - (103 - 100) = 2; at 100 rows it becomes 0 and the method
        /// returns early. Both the reward container and the main content then grow by count times
        /// _reward_item_height.
        /// </summary>
        public void Reward_Add(int count_, _e_currency reward_ty_ = _e_currency.club_chip, long reward_amount_ = 0, string reward_txt_ = "")
        {
            if (_max_reward_cnt < _rewards.Count + count_)
            {
                count_ -= _rewards.Count + count_ - _max_reward_cnt;
            }

            if (count_ == 0)
            {
                return;
            }

            for (int i = 0; i < count_; i++)
            {
                lcs_base.P_Club_TLB_Reward reward = new lcs_base.P_Club_TLB_Reward();
                // Zero-based for now; the confirm handlers overwrite it with a 1-based rank before
                // sending.
                reward.rank = _rewards.Count;
                reward.reward_ty = reward_ty_;
                reward.reward_amount = reward_amount_;
                reward.reward_txt = reward_txt_;
                _rewards.Add(reward);

                // Must follow _rewards.Add because RewardPrefabs_Add binds the new row to the last
                // reward.
                RewardPrefabs_Add();
            }

            float add_height = _reward_item_height * count_;
            _reward_rt.sizeDelta = new Vector2(_reward_rt.sizeDelta.x, _reward_rt.sizeDelta.y + add_height);
            OnChangedMainContent(add_height);
        }

        /// <summary>
        /// Rejects out-of-range indices with a log entry, updates the reward in place and
        /// recomputes the totals.
        /// </summary>
        public void Reward_Edit(int idx_, _e_currency reward_ty_, long reward_amount_, string reward_txt_ = "")
        {
            if (0 > idx_ || _rewards.Count <= idx_)
            {
                HSDebug.ErrLog("Leaderboard", string.Format("Reward_edit idx_:{0} _rewards.Count:{1}", idx_, _rewards.Count));
                return;
            }

            _rewards[idx_].reward_ty = reward_ty_;
            _rewards[idx_].reward_amount = reward_amount_;
            _rewards[idx_].reward_txt = reward_txt_;

            OnRewardChagned();
        }

        /// <summary>
        /// Membership rewards are converted to diamonds with SendMembership.GetDiamond, using the
        /// amount cast to int. Club chip amounts are summed as they are, and other types such as
        /// merchandise are not counted.
        /// </summary>
        public void OnRewardChagned()
        {
            Int64 total_diamonds = 0;
            Int64 total_chips = 0;

            for (int i = 0; i < _rewards.Count; i++)
            {
                var item = _rewards[i];

                switch (item.reward_ty)
                {
                    case _e_currency.membership:
                        total_diamonds += DataManager.SendMembership.GetDiamond((int)item.reward_amount);
                        break;
                    case _e_currency.club_chip:
                        total_chips += item.reward_amount;
                        break;
                }
            }

            _total_diamonds.text = GlobalFunction.DisplayNumerical(total_diamonds);
            _total_chips.text = GlobalFunction.DisplayCash(_parent.club_no, total_chips);
        }

        /// <summary>
        /// Refuses to remove the last remaining row, and does so before the index check. It
        /// destroys the row object before removing its data so both lists stay aligned. It then
        /// renumbers the rows, shrinks both heights by one row and recomputes the totals.
        /// </summary>
        public void Reward_Del(int idx_)
        {
            if (_rewards.Count == 1)
            {
                return;
            }
            if (0 > idx_ || _rewards.Count <= idx_)
            {
                HSDebug.ErrLog("Leaderboard", string.Format("Reward_Del idx_:{0} _rewards.Count:{1}", idx_, _rewards.Count));
                return;
            }

            RewardPrefabs_Del(idx_);
            _rewards.RemoveAt(idx_);

            RefreshAllRewardItemForRank();

            float add_height = -(_reward_item_height);
            _reward_rt.sizeDelta = new Vector2(_reward_rt.sizeDelta.x, _reward_rt.sizeDelta.y + add_height);
            OnChangedMainContent(add_height);

            OnRewardChagned();
        }

        /// <summary>
        /// Gives each remaining row its new index after a removal, so row indices keep matching
        /// positions in _rewards.
        /// </summary>
        void RefreshAllRewardItemForRank()
        {
            for (int i = 0; i < _reward_prefabs.Count; i++)
            {
                _reward_prefabs[i].GetComponent<club_leaderboard_create_new_reward_item>().UpdateItemIdx(i);
            }
        }

        /// <summary>
        /// Clones the template under the template's parent, resets its local position and scale,
        /// binds it to the last reward at index Count-1 and activates it.
        /// </summary>
        void RewardPrefabs_Add()
        {
            GameObject go = Instantiate(_reward_prefab);
            go.transform.SetParent(_reward_prefab.transform.parent);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.GetComponent<club_leaderboard_create_new_reward_item>().InitData(_rewards.Count - 1, _rewards[_rewards.Count - 1]);
            go.SetActive(true);

            _reward_prefabs.Add(go);
        }

        /// <summary>
        /// Checks the index against the row list before destroying, so an out-of-range call only
        /// logs.
        /// </summary>
        void RewardPrefabs_Del(int idx_)
        {
            if (0 > idx_ || _reward_prefabs.Count <= idx_)
            {
                HSDebug.ErrLog("Leaderboard", string.Format("Reward_Del idx_:{0} _reward_prefabs.Count:{1}", idx_, _rewards.Count));
                return;
            }

            Destroy(_reward_prefabs[idx_]);
            _reward_prefabs.RemoveAt(idx_);
        }

        /// <summary>
        /// Destroys any rows still alive and empties the row list; _rewards and the container
        /// heights are left unchanged.
        /// </summary>
        void RewardPrefabs_Clear()
        {
            for (int i = 0; i < _reward_prefabs.Count; i++)
            {
                if (_reward_prefabs[i] != null)
                {
                    Destroy(_reward_prefabs[i]);
                }
            }
            _reward_prefabs.Clear();
        }
        #endregion

        #region 이벤트 함수들
        /// <summary>
        /// A null club list is passed as a count of 0.
        /// </summary>
        public void DispUnionLeaderBoardText()
        {
            _union_leaderboard_text.text = GlobalFunction.Leaderboard_GetUnionClubs(_selected_all_clubs, _selected_club_name, _club_list == null ? 0 : _club_list.Count);
        }

        /// <summary>
        /// Reached through the popup's OnChooseTheClubsConfirm; it keeps the given list object
        /// itself.
        /// </summary>
        public void callbackChooseTheClubsConfirm(bool select_all_, string selected_club_name_, ref List<int> clubs_)
        {
            _selected_all_clubs = select_all_;
            _selected_club_name = selected_club_name_;
            _club_list = clubs_;
            DispUnionLeaderBoardText();
        }

        #region 확인 버튼

        /// <summary>
        /// Validates with templete_yn_ true, which skips the start-time check. It then shows a
        /// network wait and sends a create-template request. Start and end times are not part of
        /// the template.
        /// </summary>
        public void OnClickSaveTemplete()
        {
            if (!CheckInput(true))
            {
                return;
            }
            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
            // Ranks become 1-based, e.g. three rows get 1, 2 and 3. These are the same reward
            // objects that are sent in the request.
            for (int i = 0; i < _rewards.Count; i++)
            {
                _rewards[i].rank = i + 1;
            }

            lcs_club.P_Club_TLB_Template_Edit_REQ req = new lcs_club.P_Club_TLB_Template_Edit_REQ();
            req.club_no = GetClubNo();
            req.is_create = true;
            req.templ = new lcs.P_Club_TLB_Template();
            req.templ.title = GetTitleName();
            req.templ.is_union = _is_union_leaderboard;
            req.templ.all_club_at_union = _selected_all_clubs;
            req.templ.club_list = _club_list;
            req.templ.tour_ty = GetSelectedTourType();
            req.templ.game_list = GetSelectedGameType();
            req.templ.buyin_start = buyins_arr[(int)_buyins_slider._l_value];
            req.templ.buyin_end = buyins_arr[(int)_buyins_slider._r_value];
            req.templ.reward_list = _rewards;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Template_Edit_REQ(ref req);
        }

        /// <summary>
        /// Returns true as soon as one row carries a value: a non-zero chip amount, non-empty
        /// merchandise text, or any membership reward. If every row is a zero chip amount, it
        /// returns false.
        /// </summary>
        public bool CheckRewardEmpty()
        {
            for (int i = 0; i < _rewards.Count; i++)
            {
                if (_e_currency.club_chip == _rewards[i].reward_ty && _rewards[i].reward_amount != 0)
                {
                    return true;
                }
                if (_e_currency.merchandise == _rewards[i].reward_ty && !string.IsNullOrEmpty(_rewards[i].reward_txt))
                {
                    return true;
                }
                if (_e_currency.membership == _rewards[i].reward_ty)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks run in order: the title must be non-empty, then the start must be in the future,
        /// then a reward must carry a value. The start check runs only for non-template submissions
        /// that create a leaderboard or edit an announced one; a locked start skips it.
        /// </summary>
        public bool CheckInput(bool templete_yn_)
        {
            if (string.IsNullOrEmpty(GetTitleName()))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-201003"));
                return false;
            }

            if (!templete_yn_)
            {
                if (!_parent.Edit_yn || _parent.Announce_yn) //일반 수정/생성 체크
                {
                    // The current time is converted to server time so it is in the same units as
                    // _start_time_set.
                    long now_time = GlobalTimeManager.ToSVTime(DateTime.Now);
                    if (now_time >= _start_time_set)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_error_leaderboard_date_2"));
                        return false;
                    }
                }
            }

            if (!CheckRewardEmpty())
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-201005"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the form as an announced leaderboard. The create-versus-edit flag comes from
        /// lb_no, which the popup sets only in edit mode.
        /// </summary>
        public void OnClickCreateGame()
        {
            if (!CheckInput(false))
            {
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);

            for (int i = 0; i < _rewards.Count; i++)
            {
                _rewards[i].rank = i + 1;
            }
            lcs.P_Club_TLB_Data d = new lcs.P_Club_TLB_Data();
            d.lb_state = _e_leaderboard_state.announced;
            d.title = GetTitleName();
            d.is_union = _is_union_leaderboard;
            d.all_club_at_union = _selected_all_clubs;
            d.club_list = _club_list;
            d.tour_ty = GetSelectedTourType();
            d.game_list = GetSelectedGameType();
            d.buyin_start = buyins_arr[(int)_buyins_slider._l_value];
            d.buyin_end = buyins_arr[(int)_buyins_slider._r_value];
            d.start_dt = _start_time_set;
            d.end_dt = _end_time_set;
            d.reward_list = _rewards;
            // An lb_no of 0 marks a new leaderboard; otherwise the existing lb_no is edited.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_Edit_REQ(GetClubNo(), _parent.lb_no == 0, _parent.lb_no, d);
        }

        /// <summary>
        /// Removes only zero-width spaces at both ends, so a title made only of them counts as
        /// empty in CheckInput; ordinary spaces are kept.
        /// </summary>
        public string GetTitleName()
        {
            //공백문자를 공백으로 인식 할 수 있도록
            string title = _title_input_field.text.Trim('\u200B');
            return title;
        }

        #endregion


        #region 체크박스 대상채팅방 선택 
        /// <summary>
        /// Reads the previous flag before SetUnionLeaderboard updates it, so moving from non-union
        /// to union starts from an all-clubs selection.
        /// </summary>
        public void OnToggleClickUnionLeaderboard(bool is_on_)
        {
            if (!_is_union_leaderboard)
            {
                _selected_all_clubs = true;
                _selected_club_name = "";
                _club_list = new List<int>();
            }

            SetUnionLeaderboard(is_on_);
        }

        /// <summary>
        /// Updates the toggle pair, refreshes the label and swaps the visible block with height
        /// adjustment. The flag is stored last, so callers see the previous value until this
        /// returns.
        /// </summary>
        void SetUnionLeaderboard(bool union_leaderboard_yn_)
        {
            if (union_leaderboard_yn_) //스폰서클럽 연합(O) 토글
            {
                _union_leaderboard_toggles[0].SetSelect(!union_leaderboard_yn_);
            }
            else // 스폰서클럽 연합(X) 토글
            {
                _union_leaderboard_toggles[1].SetSelect(!union_leaderboard_yn_);
            }

            DispUnionLeaderBoardText();
            ShowUnionLeaderBoardOption(_union_leaderboard_off_obj, !union_leaderboard_yn_);
            ShowUnionLeaderBoardOption(_union_leaderboard_on_obj, union_leaderboard_yn_);

            _is_union_leaderboard = union_leaderboard_yn_;
        }
        #endregion

        #region 이벤트 함수 - 시간 선택, 클럽 선택, 상금
        /// <summary>
        /// Start time cannot be changed when editing a leaderboard that is not announced.
        /// </summary>
        public void OnClickDropdownStartTime()
        {
            // 수정인데 Edit_yn가 true면 시작시간 선택 막기
            if (_parent.Edit_yn && !_parent.Announce_yn)
            {
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.club_leaderboard_create, 0, 0, 0, _start_time_set, _end_time_set);
        }

        /// <summary>
        /// The end-time picker opens in every mode, with an extra trailing argument of 1 compared
        /// with the start-time call.
        /// </summary>
        public void OnClickDropdownEndTime()
        {
            long start_time = _start_time_set;
            long end_time = _end_time_set;

            FSMonoSingleton<PopupManager>.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.club_leaderboard_create, 0, 0, 0, start_time, end_time, 1);
        }


        /// <summary>
        /// Opens the club chooser only for announced leaderboards and passes _club_list by
        /// reference.
        /// </summary>
        public void OnClickChooseTheClubs()
        {
            if (_parent.Announce_yn)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardChooseTheClubs(GetClubNo(), _selected_all_clubs, ref _club_list);
            }
        }

        /// <summary>
        /// Blocked when editing a leaderboard that is not announced; the rows added are empty
        /// club-chip rewards.
        /// </summary>
        public void OnClickAddReward(int counts_)
        {
            // 수정인데 Announce_yn가 false면 상금 추가 두개 막기
            if (_parent.Edit_yn && !_parent.Announce_yn)
            {
                return;
            }

            Reward_Add(counts_);
        }

        public void OnClickHelpReward()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardGuide(false);
        }

        public void OnClickHelpTime()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardGuide(false);
        }

        /// <summary>
        /// Runs after the toggle has changed, and index 0 means all. Turning off the last active
        /// toggle turns it back on, so one always stays on. Turning on 0 clears the others, and
        /// turning on any other toggle clears 0. Having every other toggle on is still read as none
        /// by GetSelectedTourType.
        /// </summary>
        public void OnClickTournamentType(int idx_)
        {
            if (!_tour_type_buttons[idx_].isOn)
            {
                var isAllTb = _tour_type_buttons.All(x => !x.isOn);
                // 전체를 끈다면 다시 키게끔
                if (isAllTb)
                {
                    _tour_type_buttons[idx_].SetIsOnWithoutNotify(true);
                }
            }
            else
            {
                // 전체를 누른다면 켜고 나머지는 끈다.
                if (idx_ == 0)
                {
                    for (int i = 0; i < _tour_type_buttons.Length; i++)
                    {
                        if (i != idx_)
                        {
                            _tour_type_buttons[i].SetIsOnWithoutNotify(false);
                        }
                    }
                }
                // 전체를 제외한 다른게 하나라도 눌리면 전체를 끈다.
                else
                {
                    _tour_type_buttons[0].SetIsOnWithoutNotify(false);
                }
            }
        }

        /// <summary>
        /// Turning off the only active individual toggle turns it back on; turning an individual
        /// toggle on clears the all toggle.
        /// </summary>
        public void OnClickGameType(int idx_)
        {
            if (!_game_type_buttons[idx_].isOn)
            {
                if (GetSelectedGameTypeCnt() == 0)
                {
                    _game_type_buttons[idx_].SetIsOnWithoutNotify(true);
                }
            }
            else
            {
                if (_game_type_all_button.isOn)
                {
                    _game_type_all_button.SetIsOnWithoutNotify(false);
                }
            }
        }

        /// <summary>
        /// Turning all on clears every individual toggle. Turning it off changes nothing, so both
        /// may end up off, and GetSelectedGameType then returns an empty list, which is read as
        /// all.
        /// </summary>
        public void OnClickAllGameType()
        {
            if (_game_type_all_button.isOn)
            {
                for (int i = 0; i < _game_type_buttons.Length; i++)
                {
                    _game_type_buttons[i].SetIsOnWithoutNotify(false);
                }
            }
        }
        #endregion

        #endregion
    }
}
