/*
 * Two-step redeem popup. ShowPopup reads brand, amount, e-mail and nickname from the popup
 * parameters, initialises both the confirm and complete panels up front and opens on the confirm
 * panel. When a redeem response packet arrives through ResDataInfo, its e-mail is written into the
 * complete panel and the popup switches to it. _panel tracks the visible panel, so each switch
 * hides the previous one before it shows and enters the new one.
 */
using hs_network;
using static RALVEREL.lcs_mtt;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveEventRedeemPopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private LiveEventRedeemConfirmPanel _confirmPanel;

        [SerializeField]
        private LiveEventRedeemCompletePanel _completePanel;

        [SerializeField]
        private Image _topImage;

        private BasePanel _panel;

        protected LiveEventRedeemPopup() : 
            base(PopupController.PopupType.LiveEventRedeemPopup)
        {
        }

        public override bool ShowPopup()
        {
            var rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform == null)
            {
            }
            else
            {
                UIUtil.SetOffsets(rectTransform, 0.0f, 0.0f, 0.0f, 0.0f);
            }

            var brand = (eRedeem)_vParam.GetObject("brand");
            var amount = _vParam.GetLong("amount");
            var email = _vParam.GetString("email");
            var nickName = _vParam.GetString("nickname");

            _confirmPanel.InitData(brand, amount, email, nickName);
            _completePanel.InitData(brand, amount, email);
            // The brand names both the bundle and the sprite: eRedeem.luxon requests
            // "BG_Detail_luxon" from bundle "luxon".
            _topImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(brand.ToString(), "BG_Detail_" + brand.ToString());

            OnChangePanel(0);
            
            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // Packets of other types get only the base handling; just these three redeem responses
            // move the popup to completion.
            switch (pk)
            {
                case P_Live_Tour_Register_RALVEREL_RES ralverelRedeemRes:
                    ResRedeem(ralverelRedeemRes.email);
                    break;

                case P_Live_Tour_Redeem_Luxonpay_RES luxonpayRes:
                    ResRedeem(luxonpayRes.email);
                    break;

                case P_Live_Tour_Redeem_Amazon_RES amazonRes:
                    ResRedeem(amazonRes.email);
                    break;
            }
        }

        private void ResRedeem(string email)
        {
            _completePanel.SetEmail(email);
            OnChangePanel(1);
        }

        /// <summary>
        /// Any idx other than 0 selects the complete panel; on the first call _panel is null, so
        /// nothing is hidden.
        /// </summary>
        private void OnChangePanel(int idx)
        {
            if (_panel != null)
            {
                _panel.gameObject.SetActive(false);
            }

            if (idx == 0)
            {
                _panel = _confirmPanel;
            }
            else
            {
                _panel = _completePanel;
            }
            
            _panel.gameObject.SetActive(true);
            _panel.Enter();
        }
    }
}
