/*
 * Shows a splash info popup whose GC key comes from the "gc_key" popup parameter. The more-info
 * button, wired in Start, opens the URL stored under the localized key "link_splash_url".
 */
using DG.Tweening;

using Localization;

using UnityEngine;
using UnityEngine.UI;

using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

namespace RALVEREL
{
    public class SplashInfoPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeReference]
        private Button _moreInfoButton;

        /// <summary>
        /// onGetGCKey returns this value, which is 0 until ShowPopup reads the parameter.
        /// </summary>
        long _gc_key;
        public SplashInfoPopup()
            : base(PopupController.PopupType.SplashInfo)
        {

        }

        protected override void Start()
        {
            base.Start();
            _moreInfoButton.onClick.AddListener(OnClickMoreInfo);
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            // base.ShowPopup has already run at this point. Without parameters the method returns
            // false and _gc_key keeps its previous value.
            if (_vParam == null)
            {
                HSDebug.ErrLog("BuyInPopup", $"ShowPopup - _vParam is null");
                return false;
            }

            _gc_key = _vParam.GetLong("gc_key");

            return true;
        }

        void OnClickMoreInfo()
        {
            Api.OpenUrl(LocalizationService.Instance.GetTextByKey("link_splash_url"));
        }
    }
}
