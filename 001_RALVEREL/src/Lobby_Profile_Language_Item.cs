/*
 * One row in the language list. It shows the localized language name, keeps the language's setting
 * index, switches its on and off objects by selection, and reports its index to the owner's
 * callback when clicked.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Profile_Language_Item : UIMonoBehaviour
    {
        [SerializeField] Text _text;
        [SerializeField] GameObject[] _onObjs;
        [SerializeField] GameObject[] _offObjs;

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
        }

        private int _settingIndex;
        public int SettingIndex
        {
            get => _settingIndex;
        }

        System.Action<int> _onClickAction;

        #region UI

        public void SetDisp(LanguageInfo languageInfo, System.Action<int> onClickAction)
        {
            // SetDisp must run before Select or OnClickSelf, since it stores the index and
            // callback they use.
            _settingIndex = languageInfo.SettingIndex;

            _onClickAction = onClickAction;

            _text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey(languageInfo.StringId);
        }

        public void Select(bool isSelect, bool force = false)
        {
            // Skips unchanged states unless forced. Because _isSelected starts false, a first
            // Select(false) without force would return early and leave the off objects in their
            // prefab state.
            if (force == false && isSelect == _isSelected)
            {
                return;
            }

            _isSelected = isSelect;

            foreach (var on in _onObjs)
            {
                on.SetActive(_isSelected);
            }
            foreach (var off in _offObjs)
            {
                off.SetActive(!_isSelected);
            }
        }

        #endregion

        #region Button Events

        public void OnClickSelf()
        {
            // Does nothing when no callback has been set.
            _onClickAction?.Invoke(_settingIndex);
        }

        #endregion
    }

}
