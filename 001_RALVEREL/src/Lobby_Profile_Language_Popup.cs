/*
 * Language picker. ShowPopup creates one row per valid language, sorted by setting index, and
 * marks the current one. Clicking a row only changes the pending _settingIndex and reselects the
 * rows. OnClickChange applies the choice: it closes when nothing changed, shows a toast when
 * tables are open in multi-process mode, and otherwise saves and sends the setting, logs out and
 * restarts through the Start scene with auto-login enabled.
 */
using System.Linq;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using LitJson;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Profile_Language_Popup : FullPopupMonoBehaviour
    {
        [SerializeField] private GameObject _origin;
        [SerializeField] private ScrollRect _scrollRect;

        private List<Lobby_Profile_Language_Item> _items;
        /// <summary>
        /// Pending selection: it starts as the current setting and is applied only by
        /// OnClickChange.
        /// </summary>
        private int _settingIndex;

        public Lobby_Profile_Language_Popup() : base(PopupController.PopupType.LanguagePopup) { }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (null != rect)
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);

            _settingIndex = LazySingleton<LocalizationService>.Instance.GetSettingIndex();

            _items = new List<Lobby_Profile_Language_Item>();

            List < LanguageInfo > languageInfos = LazySingleton<LocalizationService>.Instance.GetValidLanguageInfos().ToList();
            // Orders rows by ascending SettingIndex.
            languageInfos.Sort((a, b) => a.SettingIndex > b.SettingIndex ? 1 : -1);

            foreach (var languageInfo in languageInfos)
            {
                Transform tr = Instantiate(_origin).transform;
                tr.SetParent(_scrollRect.content);
                tr.localRotation = Quaternion.Euler(Vector3.zero);
                tr.localScale = Vector3.one;
                tr.localPosition = Vector3.zero;

                var comp = tr.GetComponent<Lobby_Profile_Language_Item>();
                comp.SetDisp(languageInfo, OnChangeToggle);
                // Forced so each row sets its on and off objects even when it starts unselected.
                comp.Select(comp.SettingIndex == _settingIndex, true);
                _items.Add(comp);
            }

            return true;
        }
        #region Button Event

        public void OnClickChange()
        {
            if (LazySingleton<LocalizationService>.Instance.GetSettingIndex() == _settingIndex)
            {
                ClosePopup();
                return;
            }
            // Blocks the change only in multi-process mode with at least one table open.
            if(App.IsMultiProcess() && 0 < LazySingleton<TableInfoManager>.Instance.GetTableCount())
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_change_language"), true);
                return;
            }

            // The new index is stored and sent before logout and the Start scene load that follow.
            LazySingleton<LocalizationService>.Instance.SetSettingIndex(_settingIndex);
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Setting_Change_REQ();
            ClosePopup();
            FSMonoSingleton<AccountManager>.Instance.ProcessLogOut(false);
            
            LazySingleton<LoginManager>.Instance.EnableAutoLogin();
            LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.Login_Init);
	        LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
        }

        private void OnChangeToggle(int settingIndex)
        {
            // With rows for indexes 0, 1 and 2, clicking 2 selects only that row; rows whose state
            // does not change are skipped inside Select.
            _settingIndex = settingIndex;

            foreach (var item in _items)
            {
                item.Select(_settingIndex == item.SettingIndex);
            }
        }

        #endregion
    }
}
