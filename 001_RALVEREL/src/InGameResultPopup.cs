/*
 * Result popup that picks a ring game or tournament panel from the type parameter, sets the
 * matching localized title and starts that panel. Every packet it receives is forwarded to the
 * chosen panel. Closing the popup also closes the game table registered under the popup's game
 * key, when one is found.
 */
using hs_network;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;


namespace RALVEREL
{
    public class InGameResultPopup : CenterHorizonPopupMonoBehaviour
    {
        public enum _e_type
        {
            ring,   //링게임
            tour,   //토너먼트
        }

        [SerializeField] private InGameResultRingPanel _ringPanel;
        [SerializeField] private InGameResultTourPanel _tourPanel;

        private BasePanel _panel;

        [SerializeField] private Text _titleText;

        private long _gcKey = -1;

        protected InGameResultPopup() : base(PopupController.PopupType.InGameGameResult)
        {
        }

        public override long onGetGCKey()
        {
            return _gcKey;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            var club_no = _vParam.GetInt("club_no");
            var _type = (_e_type)_vParam.GetInt("type");
            _gcKey = _vParam.GetLong("gc_key");

            // Both panels receive the full parameter set so each can read its own fields.
            switch (_type)
            {
                case _e_type.ring:
                    _ringPanel.Init(club_no, _vParam);
                    _panel = _ringPanel;
                    _titleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_result_popup_ringgame");
                    break;
                case _e_type.tour:
                    _tourPanel.Init(club_no, _vParam);
                    _panel = _tourPanel;
                    _titleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_result_popup_mtt");
                    break;
            }

            // The chosen panel is made active before Enter is called on it.
            _panel.gameObject.SetActive(true);
            _panel.Enter();

            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);

            _panel.ResDataInfo(pk);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);

            // The lookup by game key may find nothing; then only the popup closes.
            var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
            if (tableInfo == null)
            {
                return;
            }

            var table = tableInfo.GetGameTable();

            // The table object can also be missing, so it is checked before CloseTable.
            if (table.IsAssigned())
            {
                table.CloseTable();
            }
        }
    }
}
