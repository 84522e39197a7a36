/*
 * Defines the popup of type ClubCreateTempleteLock. When shown, it passes zero for all four
 * offsets of its own RectTransform and reports success.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Create_Templete_Lock_Popup : BasePopupMonoBehaviour
    {
        #region Properties

        #endregion

        #region Constructor
        /// <summary>
        /// Registers the popup type with the base class at construction.
        /// </summary>
        public Lobby_Create_Templete_Lock_Popup() : base(PopupController.PopupType.ClubCreateTempleteLock)
        {
        }
        #endregion

        #region Overrides
        // 팝업이 GC에 의하여 제거될때 수행 
        public override long onGetGCKey()
        {
            // All instances return the same GC key, 0.
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rt = this.transform.GetComponent<RectTransform>();
            // Offsets are skipped if the object has no RectTransform, but the popup still reports
            // success.
            if (rt != null)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }
            
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        #endregion
    }
}
