/*
 * Shows the final message after a membership purchase, upgrade or downgrade and chains the
 * follow-up popups when it closes. ShowPopup picks the localized title and description from
 * complete_type, formats the expiry date into the downgrade-reservation text per platform, and
 * picks the card sprite from the membership value. ClosePopup clears the cached trial info, can
 * show the loyalty bonus, then shows either the identity check or the referral reward, and sends a
 * user-config request. The confirm button moves the lobby to the "me" panel before closing and,
 * for a downgrade, also opens the store's membership page.
 */
using System;
using RALVEREL;
using inapp;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class GetMemberShip_CompletePopup : BottomPopupMonoBehaviour
    {
        [SerializeField] private Button _confirmButton;
        [SerializeField] private Text _titleText;
        [SerializeField] private Text _descText;
        [SerializeField] private Image _memberShipImage;        
        
        /// <summary>
        /// Read from the parameters in ShowPopup and used only in ClosePopup to decide which
        /// follow-up popup to queue.
        /// </summary>
        private bool _kycProofOfIdentityPopup;

        public GetMemberShip_CompletePopup() : base(PopupController.PopupType.GetMemberShip_CompletePopup)
        {
        }

        protected override void Start()
        {
            base.Start();
            _confirmButton.onClick.AddListener(OnClickConfirm);
        }

        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            rect?.SetOffsets(0, 0, 0, 0);

            string title = string.Empty;
            string desc = string.Empty;

            // Only Normal, DowngradeReserve, Downgrade and Upgrade have text; None,
            // DowngradeCancel and any unlisted value throw ArgumentOutOfRangeException.
            EType type = (EType)_vParam.GetInt("complete_type");
            switch (type)
            {
                case EType.Normal:
                    title = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_success_1");
                    desc = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_success_2").ParceNewLine();
                    break;
                case EType.DowngradeReserve:
                    title = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_membership_down_complete");
                    // The expiry date is inserted by string.Format into whichever platform text is
                    // chosen below.
                    string expireDate = MembershipManager.GetExpireDate("-");
                    // Android is tested first, then iOS; every other platform uses the pc text.
                    if (App.IsAos())
                    {
                        desc = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_down_info_aos").ParceNewLine(), expireDate);
                    }
                    else if (App.IsIos())
                    {
                        desc = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_down_info_ios").ParceNewLine(), expireDate);
                    }
                    else
                    {
                        desc = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_down_info_pc").ParceNewLine(), expireDate);
                    }
                    break;
                case EType.Downgrade:
                    title = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_membership_down_complete");
                    desc = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_down_complete").ParceNewLine();
                    break;
                case EType.Upgrade:
                    title = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_membership_up_complete");
                    desc = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_up_complete").ParceNewLine();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            
            // The membership value is cast to byte before the comparison, so 2 picks the first
            // card sprite and every other value the standard one; for example 258 also becomes 2.
            _memberShipImage.sprite = SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("NoCompress", (byte)_vParam.GetInt("membership") == 2 ? "ggi_membershipCard_XXL_Re" : "ggi_membershipCard_Standard_XXL_Re");
            _titleText.text = title;
            _descText.text = desc;
            
            _kycProofOfIdentityPopup = _vParam.GetBool("kyc_proof_of_identity_popup");

            return true;
        }

        public enum EType
        {
            None = 0,
            Normal = 1,
            DowngradeReserve = 2,
            Upgrade = 3,                //업그레이드
            Downgrade = 4,              //다운그레이드
            DowngradeCancel = 5,       //다운그레이드예약취소
        }
        
        public override void ClosePopup(bool auto_close_ = false)
        {
            // The base close runs first, and then the follow-up popups are queued.
            base.ClosePopup(auto_close_);
            
            DataManager.Instance._membership_trial_info = null;
            
            //멤버십 다운그레이드 예약구매에서는 보너스 캔디를 팝업하지 않는다.
            if (_vParam.IsExistKey("ticket_cnt") && _vParam.GetInt("complete_type") == (int)EType.Normal)
            {
                PopupManager.Instance.ShowMembershipLoyaltyBonus(_vParam.GetInt("ticket_cnt"));
            }

            // The identity check takes priority, and the referral reward is queued only when it is
            // not requested, so at most one of the two follows.
            if (true == _kycProofOfIdentityPopup)
            {
                PopupManager.Instance.OpeningPopupAddKYCVerifyYourIdentity();
            }
            else if (DataManager.Instance.refer_gift_info.show_referee_yn)
            {
                PopupManager.Instance.OpeningPopupAddReferAFriendReward(DataManager.Instance.refer_gift_info.referee_reward_cnt);
            }
            
            // Sent on every close, whatever the completion type.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_User_Config_Set_REQ(_e_user_config.sbsc_purchase_completion_popup , "",0);
        }

        /// <summary>
        /// The lobby page is switched before closing. Only a Downgrade opens the external
        /// membership page, and it always uses the standard subscription product id.
        /// </summary>
        private void OnClickConfirm()
        {
            GameUIManager.Instance.GetPageUI().GetMainLobby().SetPage((int)LobbyUISlideController._e_panel_type.me);
            if ((int)EType.Downgrade == _vParam.GetInt("complete_type"))
            {
                GlobalFunction.OpenUrlMembershipManagerPage(LazySingleton<IapManager>.Instance.GetProductIdSubscription(_e_user_membership.standard));
            } 
            OnClickClose();
        }
    }
}
