/*
 * Club membership panel. Init fills the fixed price-tier items from the membership table cached in
 * PlayerPrefs, then asks the server for the club's current membership. Responses arrive through
 * ResDataInfo, which fills the club header, diamond balance and expiry date, forwards the step-one
 * purchase answer to the confirmation popup, and re-requests the info after a completed purchase
 * so the panel refreshes. The diamond balance also updates on the UpdateDai signal, which is
 * subscribed in Start and released in OnDestroy.
 */
using System;
using System.Collections.Generic;
using static RALVEREL.Api;
using DG.Tweening;
using Localization;
using RALVEREL.Rum;
using hs_network;
using static RALVEREL.lcs_shop;
using Util;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MemberShipPanel : BasePanel
    {
        [SerializeField] protected MemberShipScroll _scroll;

        // 클럽 객체정보
        [SerializeField] private UIClub _clubImg;                   // 클럽이미지
        [SerializeField] private Text _clubNameText;                // 클럽명
        [SerializeField] private Text _clubNoClubIDText;          // 클럽ID

        [SerializeField] private Text _diamondText;

        [SerializeField] private Text _membershipExpireDateText;
        [SerializeField] private Button _shopButton;

        // 요금기준 아이템
        [SerializeField] private MemberShipItem[] _items;

        private int _curMemberLimit; // 현재 선택된 유저제한

        #region SystemMth

        private void Start()
        {
            _shopButton.onClick.AddListener(OnClickDiamondShopOpen);
            
            FSSignalService.Connect(true, FSSignalKeys.UpdateDai, OnSignalUpdateDai);
        }

        private void OnDestroy()
        {
            FSSignalService.Connect(false, FSSignalKeys.UpdateDai, OnSignalUpdateDai);
        }

        #endregion
        /// <summary>
        /// Requires PlayerPrefs to hold the "MemberShip_info" JSON list. _items needs at least one
        /// slot per entry, because entry i is drawn into _items[i]. The request at the end is
        /// answered by P_Club_Membership_Info_RES in ResDataInfo.
        /// </summary>
        public override void Init(int clubNo)
        {
            base.Init(clubNo);
            _clubNo = clubNo;
            
            var data = JsonConvert.DeserializeObject<List<ClubMembershipInfo>>(PlayerPrefs.GetString("MemberShip_info"));
            
            for (int i = 0, size = data.Count; i < size; ++i)
            {
                var model = new MemberShipScroll.ModelData
                {
                    clubNo = _clubNo,
                    level =  data[i].lv,
                    price = data[i].jewel,
                    memberLimit = data[i].member,
                    day = data[i].day
                };
                _items[i].SetDisp(model);
            }

            SocketManager.Instance.Sender.lcs_club_P_Club_Membership_Info_REQ(_clubNo);
        }

        /// <summary>
        /// Packet types other than the three handled here return without action. A purchase result
        /// does not redraw the panel directly; it triggers a fresh info request, and the answer to
        /// that request updates the panel through ResInfo.
        /// </summary>
        public override void ResDataInfo(pk_encoder pk)
        {
            switch (pk)
            {
                case P_Club_Membership_Info_RES res :
                    ResInfo(res);
                    break;
                case P_Club_Membership_Purchase_Step1_RES res:
                    ResPurchaseStep1(res);
                    break;
                default:
                    return;
                case P_Club_Membership_Purchase_RES _:
                    SocketManager.Instance.Sender.lcs_club_P_Club_Membership_Info_REQ(_clubNo);
                    break;
            }
        }

        /// <summary>
        /// Nothing is redrawn when ClubManager has no info for the club. The header image also
        /// takes its membership level from this response.
        /// </summary>
        private void ResInfo(P_Club_Membership_Info_RES res)
        {
            var clubInfo = ClubManager.Instance.GetClubInfoByClubNo(_clubNo);
            
            if (clubInfo != null)
            {
                
                // 클럽
                if(_clubImg.IsAssigned())
                {
                    _clubImg.SetClubImg(clubInfo.club_no, clubInfo.club_img);
                    
                    _clubImg.SetMembershipGrade(res.membership_level);
                }
                if (_clubNameText != null)
                    _clubNameText.text = clubInfo.club_name;
                if (_clubNoClubIDText != null)
                    _clubNoClubIDText.text = GlobalFunction.GetClubIDString(clubInfo.club_id);
                
                _diamondText.text = GlobalFunction.DisplayNumerical(AccountManager.Instance.GetDiamond());
                
                var endTime = res.membership_expire_time;
                // An expiry time of 0 is shown with the unlimited label; any other value is
                // converted to local time and then formatted.
                switch (res.membership_expire_time)
                {
                    case 0L:
                        _membershipExpireDateText.text = LocalizationService.Instance.GetTextByKey("label_club_chip_unlimited");
                        break;
                    default:
                        _membershipExpireDateText.text = GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(endTime));
                        break;
                }
            }
        }

        /// <summary>
        /// Hands the step-one fields to the purchase confirmation popup: club, current and new
        /// member limit, level, new price and days, and the remaining and added days.
        /// </summary>
        private void ResPurchaseStep1(P_Club_Membership_Purchase_Step1_RES res)
        {
            FSMonoSingleton<PopupManager>.Instance.ShowMemberShipPurchaseConfirmPopup(res.club_no, res.relay_cur_member_limit, res.membership_level, res.relay_new_member_limit, res.relay_new_price, res.relay_new_day, res.remain_days, res.add_days);
        }

        private void OnSignalUpdateDai(HSVariant vParam)
        {
            _diamondText.text = GlobalFunction.DisplayNumerical(AccountManager.Instance.GetDiamond());
        }
        /// <summary>
        /// Opens the diamond purchase list and notifies the server before a purchase. Any exception
        /// from either call is logged to RUM as a failed subscription purchase, with its message
        /// and stack trace, and is not rethrown.
        /// </summary>
        private void OnClickDiamondShopOpen()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            try
            {
                inapp.IapManager.Instance.CallDiaPurchaseList();
                SocketManager.Instance.Sender.lcs_club_P_Purchase_Before_REQ();

            }
            catch (Exception e)
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(InApp.Minor.Subscription, InApp.Event.ProcessPurchase, EventState.Failed)
                    .AddProperty("Message", "OnClickDiamondShopOpen " + e.Message)
                    .AddProperty("Trace", e.StackTrace)
                );
            }

        }
    }
}
