/*
 * Fills in the country and state part of the sign-up form each time the panel gains focus, reading
 * the current country code and names from AccountManager. When the country has no states, the
 * state row is hidden and both stored state codes are cleared. Otherwise the row shows the current
 * subdivision. Clicks on the state button open the state picker, and clicks on the terms button
 * are re-raised through the public event.
 */
using Loxodon.Framework.Messaging;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SignUpFillOutPanel : AccountFillOutPanel
    {
        public UnityEvent onClickTermsAndPrivacyPolicy = new UnityEvent();

        [Header("Country")]
        [SerializeField] private Image _countryIcon;
        [SerializeField] private Text _countryNameLabel;
        [Header("State")]
        [SerializeField] private GameObject _stateObj;
        [SerializeField] private Text _stateNameLabel;
        [SerializeField] private Button _stateButton;
        [Space]
        [SerializeField] private Button _termsAndPrivacyPolicyButton;

        protected override void Awake()
        {
            base.Awake();

            _stateButton.onClick.AddListener(OnClickStateButton);
            _termsAndPrivacyPolicyButton.onClick.AddListener(OnClickTermsAndPrivacyPolicy);
        }

        protected override void OnFocused()
        {
            base.OnFocused();

            string countryCode = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode();
            string countryName = string.Empty;

            // The full country name is looked up only once country data has loaded, and until then
            // the label stays empty. An empty lookup falls back to the localized unknown-country
            // text.
            if(FSMonoSingleton<DataManager>.Instance.countryInfos != null)
            {
                countryName = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode_FullName();

                if (string.IsNullOrEmpty(countryName))
                {
                    countryName = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_country_unknown");
                }
            }

            _countryIcon.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetFlagSprite(countryCode);
            _countryNameLabel.text = countryName;

            // Clearing both the API and the selected state codes keeps a state chosen for an
            // earlier country from carrying over to one without states.
            if (FSMonoSingleton<AccountManager>.Instance.IsShowState(countryCode) == false)
            {
                _stateObj.SetActive(false);
                FSMonoSingleton<AccountManager>.Instance.SetAPICountryStateCode(string.Empty);
                FSMonoSingleton<AccountManager>.Instance.SetSelectCountryStateCode(string.Empty);
            }
            else
            {
                _stateObj.SetActive(true);
                _stateNameLabel.text = FSMonoSingleton<AccountManager>.Instance.GetAPICountrySubdivision();
            }
        }

        // 국가 순서가 재정렬 될 경우 시/Region이 셋팅이 되지 않으므로 셋팅된 ui값으로 표시만 한다.
        public void SetNationalState(string nationalState)
        {
            // While the state row is hidden the value is ignored, so the label keeps its old text.
            if (_stateObj.activeSelf)
            {
                _stateNameLabel.text = nationalState;
            }
        }

        private void OnClickStateButton()
        {
            // 현재 선택된 국가 api code set
            FSMonoSingleton<AccountManager>.Instance.SetSignUpCountryCode(FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode());
            FSMonoSingleton<PopupManager>.Instance.ShowStateSelectPopup();
        }

        private void OnClickTermsAndPrivacyPolicy()
        {
            onClickTermsAndPrivacyPolicy?.Invoke();
        }
    }
}
