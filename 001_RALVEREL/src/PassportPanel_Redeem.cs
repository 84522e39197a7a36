/*
 * Base UI for a brand's redeem screen: it shows a redeemable amount and a redeem button, and sends
 * a pre-redeem request on click. It handles the server replies passed in through ResDataInfo. A
 * pre-redeem reply is checked in ResBefore, and a completed register or redeem reply resets the
 * amount and redraws. Brand, title and amount are protected fields, and most methods are virtual.
 */
using DG.Tweening;
using static RALVEREL.lcs_mtt;
using UnityEngine;
using hs_network;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// Redeem 공통 UI
    /// </summary>
    public class PassportPanel_Redeem : MonoBehaviour
    {
        #region Serialized Variables

        [SerializeField]
        protected Button _redeemButton;
        [SerializeField]
        protected Text _redeemText;
        [SerializeField]
        private ScrollRect _scroll;

        #endregion Serialized Variables

        #region Variables

        protected eRedeem _brand; //브랜드 종류
        protected long _redeemAmount; //구매가능한 금액
        protected string _redeemTitle; //브랜드별 타이틀

        #endregion Variables

        #region Unity event funcion
        protected virtual void Start()
        {            
            // The click listener is added in Start, so a subclass that overrides Start must call
            // this base version to keep the button working.
            _redeemButton.onClick.AddListener(OnClickRedeem);
        }
        #endregion //Unity event funcion

        #region Public Functions
        public virtual void Show()
        {
            ResetData();
            SetUI();
        }

        protected virtual void ResetData()
        {
            _redeemAmount = 0;
            // Scroll goes back to the top (1 is the top in normalized vertical position) each time
            // data resets.
            _scroll.verticalNormalizedPosition = 1f;
        }

        /// <summary>
        /// 구매전 응답 및 redeem 응답 통신
        /// </summary>
        public virtual void ResDataInfo(pk_encoder pk)
        {

            if (pk is P_Live_Tour_Redeem_Before_RES res)
            {
                ResBefore(res);
            }
            else if(pk is P_Live_Tour_Register_RALVEREL_RES 
                || pk is P_Live_Tour_Redeem_Luxonpay_RES 
                || pk is P_Live_Tour_Redeem_Amazon_RES)
            {
                // Any of the three completion replies is handled the same way: the amount is
                // cleared and the UI is redrawn.
                ResRedeem();
            }
        }


        /// <summary>
        /// redeemBefore 응답시
        /// </summary>
        protected virtual bool ResBefore(P_Live_Tour_Redeem_Before_RES res)
        {
            // Replies whose relay_client_val differs from this panel's brand value are ignored by
            // this panel.
            if (res.relay_client_val != ((int)_brand))
                return false;

            // Returns true only after the brand, membership and KYC checks all pass; each failing
            // check shows its popup, if it has one, and returns false.
            if (FSMonoSingleton<AccountManager>.Instance.get_membership() == (byte)_e_user_membership.none )
            {

                FSMonoSingleton<PopupManager>.Instance.ShowNoMembershipPopup(
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(_redeemTitle));
                return false;
            }


            //KYC 체크
            if(res.verified_of_kyc == false)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox( E_MESSAGEBOX_TYPE.YESNO,
                       LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(_redeemTitle),
                       LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_not_verified").ParceNewLine(),
                       LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_verify_id"),
                       callback_: delegate (E_BUTTON_TYPE returnCode, object _)
                       {
                           //확인 승인시 신분증 인증 팝업 띄우기
                           if (E_BUTTON_TYPE.Yes == returnCode)
                           {
                               FSMonoSingleton<PopupManager>.Instance.ShowKYCVerifyYourIdentity();
                           }
                       },
                       size_: E_MESSAGEBOX_Size.Small);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 데이터 설정후 출력
        /// </summary>
        protected virtual void SetUI()
        {
            //gift card 잔액
            _redeemText.text = _redeemAmount.DisplayTDollorNumerical();
            // The button stays disabled while the amount is zero, which is the state right after
            // ResetData.
            _redeemButton.interactable = _redeemAmount > 0;
        }

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// 리딤 후 처리
        /// 초기화 + UI
        /// </summary>
        private void ResRedeem()
        {
            ResetData();
            SetUI();
        }

        /// <summary>
        /// 구매시도
        /// </summary>
        private void OnClickRedeem()
        {
            // The reply to this request comes back as P_Live_Tour_Redeem_Before_RES and is handled
            // in ResBefore when passed to ResDataInfo.
            LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Redeem_Before_REQ(_brand);

        }

        #endregion // Private Functions
    }
}
