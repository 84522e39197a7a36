/*
 * Shows a fixed notice that takes no parameters, and its only action closes it after playing the
 * click sound.
 */
namespace RALVEREL
{
    using UnityEngine.UI;
    using UnityEngine;
    using Cysharp.Threading.Tasks;
    using Localization;
    using Util;

    /// <summary>
    /// 2023.07.11
    /// </summary>
    public class Lobby_Club_Union_Create_Game_Lock_Noti_Popup : BasePopupMonoBehaviour
    {
        public Lobby_Club_Union_Create_Game_Lock_Noti_Popup() : base(PopupController.PopupType.Union_Create_Game_Noti) {}

        public override long onGetGCKey()
        {
            return 0;
        }
        
        /// <summary>
        /// Only lays out the panel; it reads no parameters and always returns true.
        /// </summary>
        public override bool ShowPopup()
        {
            var rect           = transform.GetComponent<RectTransform>();
            if (rect is not null)
            {
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);
            }

            return true;
        }    
        
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
    }
}
