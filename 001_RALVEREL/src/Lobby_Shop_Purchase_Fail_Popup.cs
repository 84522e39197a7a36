/*
 * Shows a plain purchase-failed popup. On show it only fits itself to its parent, and the close
 * button closes it without the sound or slide-out animation used elsewhere; the ClosePopup
 * override just forwards to the base.
 */
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Shop_Purchase_Fail_Popup : BasePopupMonoBehaviour
    {
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        public Lobby_Shop_Purchase_Fail_Popup() : base(PopupController.PopupType.Diamond_Purchase_Fail)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rTransform = this.transform.GetComponent<RectTransform>();
            if (rTransform != null)
            {
                UIUtil.SetOffsets(rTransform, 0f, 0f, 0f, 0f);
            }

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            ClosePopup();
        }
    }
}
