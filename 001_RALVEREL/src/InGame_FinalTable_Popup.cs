/*
 * Popup that steps through three panels in a fixed order: a notice, then a list of final-table
 * entries, then a toast, and then it closes itself. ShowPopup fits the popup's height to the
 * current layout, reads the table key, club number, title and entry data from the popup
 * parameters, and opens the notice panel. The public OnCompleteFirst, OnCompleteSecond and
 * OnCompleteThird each advance one step. They must be called in that order, and only after
 * ShowPopup has stored the data.
 */
using DG.Tweening;
using MPUIKIT;
using Newtonsoft.Json;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace RALVEREL
{
    public class InGame_FinalTable_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] private GameObject _notice_obj;
        [SerializeField] private GameObject _list_obj;
        [SerializeField] private GameObject _toast_obj;
        [SerializeField] private Text _title_text;
        [SerializeField] private IngameFinalTablePopup_List_Item[] _items;

        private int _club_no;
        /// <summary>
        /// Stays -1, and onGetGCKey returns -1, until ShowPopup reads the gc_key parameter.
        /// </summary>
        private long _gc_key = -1;
        private string _title = "";

        private gcs_tco.P_TGM_Enter_Final_Table_INFO _data; //최종 테이블 정보 리스트

        public InGame_FinalTable_Popup() : base(PopupController.PopupType.InGameFinalTable)
        {
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            if (gameObject == null) { return false; }

            PageController page = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
            if (page != null)
            {
                bool layout_active = page.ISLobbyLayoutActive();
                DataManager.DisplayInfo display_info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
                if (display_info != null)
                {
                    // The top edge sits flush when the lobby layout is active and is pulled down
                    // by the multi-tab height otherwise, so the popup does not cover the tabs.
                    // Horizontal orientation always uses 0.
                    float _yoffset = layout_active ? 0 : -display_info._multi_tab_height;
                    if (App.IsHorizontal()) { _yoffset = 0; }

                    transform.GetComponent<RectTransform>().offsetMax = new Vector2(0f, _yoffset);
                    transform.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
                }
            }

            _gc_key = _vParam.GetLong("gc_key");
            _club_no = _vParam.GetInt("club_no");
            _title = _vParam.GetString("title");
            // ShowListPanel reads datas from this object, so it has to be set before the first
            // completion callback.
            _data = (gcs_tco.P_TGM_Enter_Final_Table_INFO)_vParam.GetObject("data");

            ShowNoticePanel();
            
            return true;
        }

        void ShowNoticePanel()
        {
            _notice_obj.SetActive(true);
            _list_obj.SetActive(false);
            _toast_obj.SetActive(false);
        }

        void ShowListPanel()
        {
            _notice_obj.SetActive(false);
            _list_obj.SetActive(true);
            _toast_obj.SetActive(false);

            UIUtil.SetTextWithEllipsis(_title_text, _title);

            // Items are filled by position. With 3 entries and 5 items, items 0 to 2 are shown and
            // filled and items 3 and 4 are hidden. Entries beyond the item count are never shown.
            int _index = 0;
            foreach (IngameFinalTablePopup_List_Item item in _items)
            {
                //리스트에 나타나는 오브젝트는 개수에 따라 다르다.

                item.gameObject.SetActive(_index < _data.datas.Count ? true : false);

                if (_index < _data.datas.Count) item.SetDisp(_club_no, _data.datas[_index]);

                _index++;
            }
        }

        void ShowToastPanel()
        {
            _notice_obj.SetActive(false);
            _list_obj.SetActive(false);
            _toast_obj.SetActive(true);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("InGame_Hand_History_Popup", "ClosePopup - gameObject is null");
                return;
            }
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup(false);
        }

        public void OnCompleteFirst()
        {
            ShowListPanel();
        }

        public void OnCompleteSecond()
        {
            ShowToastPanel();
        }

        public void OnCompleteThird()
        {
            ClosePopup(false);
        }
    }
}
