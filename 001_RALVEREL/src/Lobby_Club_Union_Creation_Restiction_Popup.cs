/*
 * Shows a notice whose close button also closes the club game-creation popups. It first closes the
 * ClubCreateGame popup and then the ClubCreateGameNewTable popup, each only when the popup manager
 * returns one. It closes this popup last.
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
    public class Lobby_Club_Union_Creation_Restiction_Popup : BasePopupMonoBehaviour
    {
        public Lobby_Club_Union_Creation_Restiction_Popup() : base(PopupController.PopupType.Union_Creation_Restiction) {}

        public override long onGetGCKey()
        {
            return 0;
        }
        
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

            // The cast throws if the popup found for that type is a different class. A null result
            // passes through the cast and is skipped.
            var tableObj = (Lobby_Create_Game_Popup)FSMonoSingleton< PopupManager >.Instance.GetPopupByGCKey( PopupController.PopupType.ClubCreateGame );
            if ( tableObj is not null )
            {
                tableObj.ClosePopup( );
            }

            var newTableObj = (Lobby_Create_Game_New_Table_Popup)FSMonoSingleton< PopupManager >.Instance.GetPopupByGCKey( PopupController.PopupType.ClubCreateGameNewTable );
            if ( newTableObj is not null )
            {
                newTableObj.ClosePopup( );
            }

            ClosePopup();
        }
    }
}
