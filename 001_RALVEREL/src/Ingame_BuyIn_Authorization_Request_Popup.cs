/*
 * A popup of type InGameBuyInAuthRequestPopup. When shown, it stretches its RectTransform to fill
 * its parent by zeroing both offsets and returns true. The close button plays the click sound and
 * then closes it, and onGetGCKey always returns 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;

namespace RALVEREL
{
public class InGame_BuyIn_Authorization_Request_Popup : BasePopupMonoBehaviour
{

    public InGame_BuyIn_Authorization_Request_Popup() : base(PopupController.PopupType.InGameBuyInAuthRequestPopup)
    {
    }

    public override long onGetGCKey()
    {
        return 0;
    }
    public override bool ShowPopup()
    {
        (this.transform.GetComponent<RectTransform>()).offsetMax = new Vector2(0f, 0f);
        (this.transform.GetComponent<RectTransform>()).offsetMin = new Vector2(0f, 0f);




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
