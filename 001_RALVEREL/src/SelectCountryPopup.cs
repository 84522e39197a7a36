/*
 * Lets the user pick a country from a virtualized LoopListView2. ShowPopup starts the view with
 * OnUpdate as its item factory, loads every CountryInfo, reads the current code from "cur_contry",
 * and DispList then sets the item count and scrolls to that code. UpdateListItem fills a row and
 * checks it when the row's Code equals _selected_name. Either the confirm button or a toggle sends
 * the selected code to the KYCVerifyYourIdentity popup, if it is open, and closes.
 */
using Localization;

using SuperScrollView;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Util;

namespace RALVEREL
{
    public class SelectCountryPopup : BasePopupMonoBehaviour
    {
        [SerializeField]
        LoopListView2 _view = null;

        [SerializeField]
        SelectCountryPopup_Item _goItem = null;

        /// <summary>
        /// This holds a country Code, not a display name, and is compared with CountryInfo.Code.
        /// </summary>
        string _selected_name = "";

        List<CountryInfo> _infos = null;
        public SelectCountryPopup()
            : base(PopupController.PopupType.SelectCountry)
        {
        }

        public override bool ShowPopup()
        {
            GlobalFunction.SetTransform(transform);

            // The view starts with zero items because OnUpdate reads _infos, and the real count is
            // set in DispList once _infos is loaded.
            _view.InitListView(0, OnUpdate);

            _infos = FSMonoSingleton<DataManager>.Instance.countryInfos.All;
            _selected_name = _vParam.GetString("cur_contry");
            DispList();

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup, -1);
            return base.ShowPopup();
        }

        void UpdateListItem(LoopListViewItem2 item_, int idx_)
        {
            if (false == item_.IsAssigned())
            {
                return;
            }

            var item = item_.GetComponent<SelectCountryPopup_Item>();
            if (false == item.IsAssigned())
            {
                return;
            }

            item.SetDisp(_infos[idx_].Code, _infos[idx_].Name, _infos[idx_].Code == _selected_name);
        }

        LoopListViewItem2 OnUpdate(LoopListView2 view_, int idx_)
        {
            // An index outside _infos produces no item.
            if (idx_ < 0 || _infos.Count <= idx_)
            {
                return null;
            }

            // Rows are created from the prefab whose name matches _goItem.
            LoopListViewItem2 item = view_.NewListViewItem(_goItem.name);
            UpdateListItem(item, idx_);
            return item;
        }

        public override void OnClickClose()
        {
            ClosePopup();
        }

        public void OnClickSelectCountry()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            var kyc_popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.KYCVerifyYourIdentity) as KYCVerifyYourIdentityPopup;
            if (null != kyc_popup)
            {
                kyc_popup.DispCountry(_selected_name);
            }

            ClosePopup();
        }

        void DispList()
        {
            int idx__ = -1;
            if (!string.IsNullOrEmpty(_selected_name))
            {
                // idx__ stays -1 when no code was passed in or the code is not in the list, and
                // the scroll position is then left unchanged.
                idx__ = _infos.FindIndex((CountryInfo x) => x.Code == _selected_name);
            }

            _view.SetListItemCount(_infos.Count, true);

            if (idx__ != -1)
                _view.MovePanelToItemIndex(idx__, 0);
        }

        public void SelectToggle(string name_)
        {
            // Choosing the same code again does nothing, so the popup stays open.
            if (name_ == _selected_name)
            {
                return;
            }

            // The previous selection's index is found before the overwrite so that its row can be
            // redrawn unchecked. If that row is not on screen, or nothing was selected (index -1),
            // no row is redrawn.
            int idx = _infos.FindIndex((CountryInfo x) => x.Code == _selected_name);
            _selected_name = name_;

            var item = _view.GetShownItemByItemIndex(idx);
            if (null != item)
            {
                UpdateListItem(item, idx);
            }

            var kyc_popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.KYCVerifyYourIdentity) as KYCVerifyYourIdentityPopup;
            if (null != kyc_popup)
            {
                kyc_popup.DispCountry(_selected_name);
            }

            // The popup closes after every change. An empty code from an unchecked toggle is also
            // passed to the KYC popup.
            OnClickClose();
        }

        public override long onGetGCKey()
        {
            return 0;
        }
    }
}
