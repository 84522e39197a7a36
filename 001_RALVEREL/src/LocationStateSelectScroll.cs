/*
 * Shows a scrolling list of state or subdivision names to pick from, using the OSA recycling
 * scroll view. StateSelectList hands the names to SetDisp, which reconciles them with _lists,
 * refreshes changed visible rows or resets the adapter when the count changes, and then scrolls to
 * the name AccountManager reports as selected. OSA's CreateViewsHolder and UpdateViewsHolder draw
 * each row through UpdateListItem. UpdateItems passes the selection to the sign-up and
 * profile-edit popups when they are open, then closes the parent popup.
 */
using Com.TheFallenGames.OSA.Core;
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.CustomParams;

namespace RALVEREL
{
    public class LocationStateSelectScroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        /// <summary>
        /// Row data; a null entry is a placeholder slot that UpdateListItem leaves undrawn.
        /// </summary>
        List<string> _lists = new List<string>();

        /// <summary>
        /// Owning popup, which UpdateItems closes at its end.
        /// </summary>
        [SerializeField]
        private LocationStateSelectPopup _parent;

        protected override void Awake()
        {
            base.Init();
        }

        /// <summary>
        /// Shows every name from index 0, so the total count equals the array length.
        /// </summary>
        public void StateSelectList(string[] datas_)
        {
            List<string> l = new List<string>();

            for (int i = 0; i < datas_.Length; ++i)
            {
                l.Add(datas_[i]);
            }

            this.SetDisp(l.Count, 0, l);
        }

        /// <summary>
        /// Fits _lists to total_cnt_ entries, with lists_ written from start_idx_ onward. Example:
        /// with 5 cached names, a call of (3, 0, three names) trims two from the end and overwrites
        /// three slots. The count changed from 5 to 3, so the per-row refresh is skipped and
        /// ResetItems(3) redraws the list. When the count is unchanged, only rows whose text
        /// changed are refreshed.
        /// </summary>
        public void SetDisp(int total_cnt_, int start_idx_, List<string> lists_)
        {
            // Stays 0 when no name matches the selection, so the list then scrolls to the top.
            int _scroll_idx = 0;
            int _pre_cnt = _lists.Count;

            if (0 == total_cnt_)
            {
                _lists.Clear();
            }
            else
            {
                int i;

                // Zero or negative when the list grows, in which case nothing is removed.
                int _remove_cnt = _pre_cnt - total_cnt_;
                for (i = 0; i < _remove_cnt; ++i)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                // 빈 객체 인덱싱
                if (_lists.Count < start_idx_)
                {
                    // Pads with nulls at the end so start_idx_ falls inside the list, e.g. a
                    // count of 2 with start_idx_ 5 adds 4 nulls.
                    _remove_cnt = start_idx_ + 1 - _lists.Count;
                    for (i = 0; i < _remove_cnt; ++i)
                    {
                        _lists.Add(null);
                    }
                }


                // 추가 인덱싱
                i = start_idx_;
                foreach (string e in lists_)
                {
                    bool _update_able = false;

                    // 리스트 갯수 변경 및 기존 객체 갱신
                    if (_lists.Count > i)
                    {
                        if (null == _lists[i] || _lists[i] != e)
                        {
                            _update_able = true;
                        }
                        _lists[i] = e;
                    }
                    else
                    {
                        _lists.Add(e);

                        _update_able = true;
                    }

                    // 리스트 변경이 없으면 하나씩 디스플레이
                    if (_pre_cnt == _lists.Count)
                    {
                        if (_update_able)
                        {
                            ForceUpdateViewsHolderIfVisible(i);
                        }
                    }

                    // When several names match, the last matching index wins.
                    if (FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision().Equals(e))
                    {
                        _scroll_idx = i;
                    }

                    i++;
                }

                // Pads placeholders after the names up to total_cnt_. For example, 3 names from
                // index 0 with total_cnt_ 10 add 7 nulls.
                if (_lists.Count < total_cnt_)
                {
                    _remove_cnt = total_cnt_ - _lists.Count;
                    for (i = 0; i < _remove_cnt; i++)
                        _lists.Add(null);
                }
            }

            // 리스트 갯수가 변경 되면 리스트 새롭게 초기화
            if (_pre_cnt != _lists.Count)
            {
                ResetItems(_lists.Count, false, false);
            }

            ScrollTo(_scroll_idx);
        }

        /// <summary>
        /// Reads the selection from AccountManager instead of taking it as an argument, so it must
        /// be stored there before this call. Every row is force-refreshed so the visible ones show
        /// the new choice.
        /// </summary>
        public void UpdateItems()
        {
            SignUpPopup signUpPopup = (SignUpPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.SignUp);
            if (signUpPopup != null)
            {
                signUpPopup.SetNationalState(FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision());
            }

            Lobby_Profile_Edit_User_Info_Popup profileEditPopup = (Lobby_Profile_Edit_User_Info_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.User_NickName_Avatar);
            if (profileEditPopup != null)
            {
                profileEditPopup.SetNationalState(FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision());
            }

            for (int i = 0; i < _lists.Count; ++i)
            {
                ForceUpdateViewsHolderIfVisible(i);
            }

            _parent.OnClickClose();
        }

        /// <summary>
        /// Returns early for a holder that is not visible, for an out-of-range or placeholder slot,
        /// and for a row root without a LocationStateSelectItem.
        /// </summary>
        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_)
                return;

            // 리스트 갯수만 불러 오고 객체는 존재 하지 않을경우(송신전)
            string item_info = GetItemInfo(idx_);
            if (null == item_info) return;

            var curFriendListItem = item_.root.GetComponent<LocationStateSelectItem>();
            if (null != curFriendListItem)
            {
                curFriendListItem.SetDisp(this, GetItemInfo(idx_));
            }
        }

        /// <summary>
        /// Returns null for any index outside _lists, which callers treat the same as a
        /// placeholder.
        /// </summary>
        private string GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }

        protected override void Start()
        {
            // Set before base.Start so the adapter starts with the gallery effect turned off.
            Parameters.effects.Gallery.OverallAmount = 0f;

            base.Start();
        }
        
        protected override void OnDestroy()
        {
            // 파괴는 하지 않는다.
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();
            instance.Init(_Params.ItemPrefab, Parameters.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            var __item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(__item, newOrRecycled.ItemIndex);
        }
        /// <summary>
        /// After OSA shifts a holder's index on an insert or remove, the row is redrawn from the
        /// entry at its new index.
        /// </summary>
        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

            var __item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(__item, shiftedViewsHolder.ItemIndex);
        }
    }
}
