/*
 * Keeps a lobby top bar in step with the account's nickname, avatar, membership card and T-dollar
 * balance. While the bar is enabled, it listens for membership, profile and balance signals and
 * redraws the matching parts. OnEnable redraws every field from AccountManager, so the bar is
 * current even when signals arrived while it was disabled. _panel_type is set per instance and
 * picks which info link OnClickInformation opens. The purchase buttons pass control on to the
 * popup manager, the socket sender or the in-app manager.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class GGLobbyTopBar : MonoBehaviour
    {
        /// <summary>
        /// Only affects OnClickInformation. On the multi-process path, every value other than
        /// live_event opens the passport link, club included; on the web-view path, club opens
        /// nothing.
        /// </summary>
        public enum menu_Type
        {
            club,
            live_event,
            passport,
            
        };

        [SerializeField] private Text           _user_nick_name_text;
        [SerializeField] private UIAvatar       _avatarUi;
        [SerializeField] private GameObject[]   _membership_card_objs;    // 0 : None , 1 : Standard , 2 : Platinum
        [SerializeField] private Text           _tdollar_text;
        // 배너 , 배너(라이브 이벤트) , 배너(패스포트)에서 구분 짓기 위한 녀석.
        public menu_Type    _panel_type = menu_Type.club;

        void OnEnable()
        {
            // OnDisable disconnects the same three handlers through the same helper, so each
            // enable and disable pair connects and disconnects them once.
            Set_Signal_Manager(true);
            UpdateMembership();
            UpdateNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName());
            UpdateUserAvatar(FSMonoSingleton<AccountManager>.Instance.GetImageName());
            DispTDollor();
        }

        void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        // Use this for initialization
        void Start()
        {
            // Unity runs Start after the first OnEnable, so the membership cards have already been
            // drawn for every panel type; club bars take the diamond branch here instead.
            if(menu_Type.club == _panel_type)
            {
                UpdateDiamond();
            }
            else
            {
                UpdateMembership();
            }
            
            UpdateUserAvatar(FSMonoSingleton<AccountManager>.Instance.GetImageName());
            UpdateNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName());
            DispTDollor();
        }

        /// <summary>
        /// OnEnable passes true and OnDisable passes false for the same three keys and handlers, so
        /// any handler added here is handled on both sides.
        /// </summary>
        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.UpdateMembership, OnSignalMembershipUpdate);
            FSSignalService.Connect(init_, FSSignalKeys.UpdateMyProfile, OnSignalMyProfileUpdate);
            FSSignalService.Connect(init_, FSSignalKeys.UpdateBalance, OnSignalUpdateBalance);
        }

        public void OnSignalUpdateBalance(HSVariant vParam)
        {
            DispTDollor();
        }

        void DispTDollor()
        {
            // The balance is read fresh from AccountManager, so the signal's vParam is not used.
            _tdollar_text.text = GlobalFunction.DisplayTDollorNumerical(FSMonoSingleton<AccountManager>.Instance.GetTDollar());
        }

        // 회원 등급 업데이트
        public void OnSignalMembershipUpdate(HSVariant vParam)
        {
            UpdateMembership();
            // api 변경으로 인해 nickname 맴버쉽 정보를 가져오지 못해 변경
            UpdateNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName());
        }

        public void OnSignalMyProfileUpdate(HSVariant vParam)
        {
            UpdateUserAvatar(FSMonoSingleton<AccountManager>.Instance.GetImageName());
            UpdateNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName());
        }

        public void UpdateUserAvatar(string user_avatar_img_)
        {
            // The argument is not used: the nickname, image name and membership are all read again
            // from AccountManager, and drawn only when _avatarUi.IsAssigned() returns true.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(), FSMonoSingleton<AccountManager>.Instance.get_membership());
            }
        }

        public void UpdateNickName(string nick_name_)
        {
            GlobalFunction.SetNickName(nick_name_, _user_nick_name_text);

        }

        public void UpdateUserID()
        {
        }

        public void UpdateDiamond()
        {
        }

        void UpdateMembership()
        {
            // One of the three cards is active for none, standard or platinum, and all three are
            // hidden for any other grade. The array must hold at least three entries.
            _e_user_membership mem_grade = MembershipManager.GetGrade();

            _membership_card_objs[0].SetActive(mem_grade == _e_user_membership.none);
            _membership_card_objs[1].SetActive(_e_user_membership.standard == mem_grade);
            _membership_card_objs[2].SetActive(_e_user_membership.platinum == mem_grade);
        }

        public void OnClickPurchaseMembership()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
        }

        public void OnClickShowDiamondShop()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_Before_REQ();
        }

        public void OnClickInformation()
        {
            // When App.IsMultiProcess() is true, the link opens through Api.OpenUrl and the method
            // returns. Otherwise, it opens in a web-view popup with a localized title.
            if (App.IsMultiProcess())
            {
                Api.OpenUrl(_panel_type == menu_Type.live_event
                                ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("link_live_envent")
                                : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("link_passport"));

                return;
            }

            if (_panel_type == menu_Type.live_event)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowWebViewPopup(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_live_event_info"), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("link_live_envent"));
            }
            else if (_panel_type == menu_Type.passport)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowWebViewPopup(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_passport_info"), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("link_passport"));
            }
        }

        public void OnClickMembership()
        {
            try
            {
                // If either list call throws, the message and stack trace are logged, and the
                // membership shop popup still opens below.
                LazySingleton<inapp.IapManager>.Instance.CallSubsPurchaseList(0);
                LazySingleton<inapp.IapManager>.Instance.CallDiaPurchaseList();
            }
            catch (System.Exception e)
            {
                RALVEREL.Rum.RumHelper.WriteError(RALVEREL.Rum.RumLogData.Create_InApp(RALVEREL.Rum.InApp.Minor.Subscription, RALVEREL.Rum.InApp.Event.ProcessPurchase, RALVEREL.Rum.EventState.Failed)
                                                                    .AddProperty("Message", "OnClickMembership " + e.Message)
                                                                    .AddProperty("Trace", e.StackTrace));
            }

            FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
        }

    }

}
