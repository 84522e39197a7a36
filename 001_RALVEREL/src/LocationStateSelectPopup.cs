using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// State / region picker of sign-up and profile edit (US, AU and CA, see
    /// AccountManager.IsShowState). The names of the chosen country come from the text asset
    /// "Country/State_&lt;country code&gt;", one name a line; the scroll marks the current choice
    /// and, on a pick, passes it to the open popup and closes this one.
    /// </summary>
    public class LocationStateSelectPopup : BasePopupMonoBehaviour
    {
        private const string Path_States = "Country/State_";

        [SerializeField]
        private LocationStateSelectScroll _scroll;

        public LocationStateSelectPopup() : base(PopupController.PopupType.StateSelect)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            StartCoroutine(FillList());
            return true;
        }

        /// <summary>Filled one frame later, once the scroll has set itself up.</summary>
        private IEnumerator FillList()
        {
            yield return null;
            _scroll.StateSelectList(LoadStates(GetCountryCode()));
        }

        private static string GetCountryCode()
        {
            string code = FSMonoSingleton<AccountManager>.Instance.GetSelectCountryCode();
            if (string.IsNullOrEmpty(code))
                code = FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode();
            if (string.IsNullOrEmpty(code))
                code = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode();
            return code ?? string.Empty;
        }

        private static string[] LoadStates(string country_code_)
        {
            var names = new List<string>();
            TextAsset text = Resources.Load(Path_States + country_code_, typeof(TextAsset)) as TextAsset;
            if (null != text)
            {
                foreach (string line in text.text.Split('\n'))
                {
                    string name = line.Trim();
                    if (name.Length > 0)
                        names.Add(name);
                }
            }

            // The region reported for this connection is offered even without a list.
            string api_state = FSMonoSingleton<AccountManager>.Instance.GetAPICountrySubdivision();
            if (names.Count == 0 && false == string.IsNullOrEmpty(api_state))
                names.Add(api_state);

            return names.ToArray();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
    }
}
