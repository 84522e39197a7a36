/*
 * Lets the player gift a membership, paid in diamonds, to a club member. ShowPopup reads the
 * target member from _vParam into the club and user number fields and fills every avatar and text
 * slot. It also lists each option from DataManager.SendMembership with its days and diamond price
 * and selects the first option. Option buttons call ToggleChange to set _selectIdx and the shown
 * price, and the send button checks the balance before sending the request over the socket. The
 * server reply arrives through ResDataInfo, which opens the completion popup and then closes this
 * one, while an UpdateDai signal keeps the shown balance current.
 */
using RALVEREL;
using static RALVEREL.lcs_club;
using hs_network;
using Localization;
using System;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.DataManager.DataManager_SendMembership;

namespace Lobby.UI.Club
{
    public class LobbyClubMemberSendMembershipPopup : FullPopupMonoBehaviour
    {
        [SerializeField] private Button   _sendButton;
        [SerializeField] private Button   _daiShipButton;
        /// <summary>
        /// Button i selects option i of DataManager.SendMembership.Datas.
        /// </summary>
        [SerializeField] private Button[] _membershipButton;

        [SerializeField] private UIAvatar[] _avatarUis;

        [SerializeField] private Text[] _playerNicknameTexts;
        [SerializeField] private Text[] _playerIDTexts;

        // (유저정보)멤버십 일수
        [SerializeField] private Text[] _useMembershipDaysList;

        // (유저정보)멤버십 구매비용
        [SerializeField] private Text[] _membershipPurchaseDiamondList;

        // (선물정보)유저 보유 다이아
        [SerializeField] private Text _myDiamondValueText;
        // (선물정보)선택한 선물의 다이아
        [SerializeField] private Text _selectDiamondText;

       

        // (유저정보) 클럽번호
        private int m_clubNo;
        // (유저정보) 유저 클럽번호 
        private int m_memberClubNo;
        // (유저정보) 유저 번호
        private long m_userNo;

        // 선물 선택 인덱스
        private int _selectIdx = -1;

        // 알림말
        [SerializeField] private Text[] _alertText;

        public LobbyClubMemberSendMembershipPopup() : base(PopupController.PopupType.ClubMemberSendMembership) 
        {
           

        }

        protected override void Start()
        {
            base.Start();
            
            _sendButton.onClick.AddListener(OnClickSendMembership);
            _daiShipButton.onClick.AddListener(OnClickDiamondShopOpen);

            for (int i = 0; i < _membershipButton.Length; i++)
            {
                // Copies the loop index so each lambda captures its own value; capturing i
                // directly would give every button the final value of i.
                int n = i;
                _membershipButton[i].onClick.AddListener(() => { ToggleChange(n); } );
            }
            
            // The handler is connected with true here and disconnected with false in OnDestroy, so
            // it stops being called once the popup is destroyed.
            FSSignalService.Connect(true, FSSignalKeys.UpdateDai, OnSignalUpdateDai);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            FSSignalService.Connect(false, FSSignalKeys.UpdateDai, OnSignalUpdateDai);
        }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (rect != null)
            {
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);
            }

            // Clears any earlier selection before new data is read; ToggleChange(0) at the end
            // sets it again.
            _selectIdx = -1;

            

            // 클럽번호
            m_clubNo = _vParam.GetInt("club_no");
            // 유저 클럽번호 
            m_memberClubNo = _vParam.GetInt("member_club_no");
            // 유저 번호
            m_userNo = _vParam.GetLong("player_no");



            string nImg = "avata_02";
            if (!string.IsNullOrEmpty(_vParam.GetString("avatar_img")))
            {
                nImg = _vParam.GetString("avatar_img");
            }
            else if (!string.IsNullOrEmpty(_vParam.GetString("avatar_img_prev")))
            {
                nImg = _vParam.GetString("avatar_img_prev");
            }

            // This popup reads avatar_membership, while the completion popup reads membership; the
            // int is cast through byte, so only its low byte is kept.
            _e_user_membership grade = (_e_user_membership)(byte)_vParam.GetInt("avatar_membership");

            // Every avatar slot gets the same nickname, image, grade, flag and role image.
            for(int i = 0, cnt = _avatarUis.Length; i < cnt; ++i)
            {
                _avatarUis[i].SetAvatar(_vParam.GetString("player_nickname"), nImg, grade);
                _avatarUis[i].SetFlag(_vParam.GetString("flag_img"));
                _avatarUis[i].SetGrade(_vParam.GetString("role_img"));
            }
           

            for(int i = 0, cnt = _playerNicknameTexts.Length; i < cnt; ++i)
            {
                _playerNicknameTexts[i].text = _vParam.GetString("player_nickname");
            }

            for(int i = 0, cnt = _playerIDTexts.Length; i < cnt; i++)
            {
                _playerIDTexts[i].text = GlobalFunction.GetClubIDString(_vParam.GetString("player_id"));
            }

            // The loop count comes from the data list and not from the text arrays, so each text
            // array needs at least as many entries as Datas has or the indexing throws.
            for(int i = 0, cnt = DataManager.SendMembership.Datas.Count; i < cnt; i++)
            {
                // The option's day count is passed as the first format argument of the localized
                // template.
                _useMembershipDaysList[i].text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_membership_days").ParceNewLine(), DataManager.SendMembership.Datas[i].day.ToString());
                _membershipPurchaseDiamondList[i].text = GlobalFunction.DisplayNumerical(DataManager.SendMembership.Datas[i].jewel);
            }

            // 내 보유 다이아
            _myDiamondValueText.text = GlobalFunction.DisplayNumerical(FSMonoSingleton<AccountManager>.Instance.GetDiamond());

            // Indexes Datas[0], so at least one option is expected.
            ToggleChange(0);
            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // Only a send-membership reply is handled here; any other packet stops after the base
            // handling.
            P_Club_Member_Detail_Send_Membership_RES res_pk = pk as P_Club_Member_Detail_Send_Membership_RES;
            if(res_pk != null)
            {
                ResSend(res_pk);
                return;
            }
        }

        /// <summary>
        /// The completion popup gets member data from _vParam together with the member grade,
        /// gifted grade and day count from the server reply.
        /// </summary>
        private void ResSend(P_Club_Member_Detail_Send_Membership_RES res)
        {
            // 유저 닉네임
            string userNickname = _vParam.GetString("player_nickname");
            // 선물 용자
            string userUID= _vParam.GetString("player_id");

            // 선물 멤버 이미지
            string giftMembershipImage = _vParam.GetString("avatar_img");

            // 선물 멤버 이전 이미지
            string memberImage = _vParam.GetString("avatar_img_prev");

            // 선물 멤버 등급 이미지
            _e_user_membership giftMembershipGradeImage = res.member_grade;

            // 선물 국기 국가 이미지
            string  giftNationImage = _vParam.GetString("flag_img");;


            // 선물 클럽 등급 이미지
            string  giftClubGradeImage = _vParam.GetString("role_img");

            // 선물한 멤버십 등급 이미지
            _e_user_membership giftUserMembershipgrade = (_e_user_membership)res.grade;

            // 선물한 멤버십 일수 
            int giftDay = res.day;
            


            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberSendMembershipComplete(userNickname, userUID, m_userNo, giftMembershipImage, memberImage, giftMembershipGradeImage, giftNationImage, giftClubGradeImage,giftUserMembershipgrade, giftDay);
            
            // Closes this popup once the completion popup has been requested.
            OnClickClose();
        }

        /// <summary>
        /// Refreshes the balance from AccountManager, and the signal payload is not read.
        /// </summary>
        private void OnSignalUpdateDai(HSVariant vParam)
        {
            _myDiamondValueText.text = GlobalFunction.DisplayNumerical(FSMonoSingleton<AccountManager>.Instance.GetDiamond());
        }

        public void OnClickCancel()
        {
            OnClickClose();
        }

        /// <summary>
        /// Stores the selection and shows that option's diamond price; idx_ must be a valid index
        /// into Datas.
        /// </summary>
        public void ToggleChange(int idx_)
        {
            _selectIdx = idx_;
            _selectDiamondText.text = GlobalFunction.DisplayNumerical(DataManager.SendMembership.Datas[idx_].jewel);
        }

        /// <summary>
        /// Does nothing until an option is chosen; after ShowPopup has run, _selectIdx is 0 or
        /// whatever a button last set.
        /// </summary>
        public void OnClickSendMembership()
        {
            if (_selectIdx == -1)
            {
                return;
            }
           

            // The network wait UI is shown first, and each exit below hides it again except a
            // successful send, which leaves it shown.
            try
            {
                // 로딩
                FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name, NetworkWaitPopup.EType.None);

                DataManager.DataManager_SendMembership.Data data = DataManager.SendMembership.Get(_selectIdx);

                // 다이아 부족
                if (data.jewel > FSMonoSingleton<AccountManager>.Instance.GetDiamond())
                {
                    // With too few diamonds, a yes/no box offers the diamond shop through
                    // callback_DiamondShop and no request is sent; for example, a price of 500
                    // against a balance of 300 takes this path, while a price equal to the balance
                    // does not.
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_insufficient_diamonds_popup").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), FSMonoSingleton<PopupManager>.Instance.callback_DiamondShop, null, E_MESSAGEBOX_Size.Small, false, false, false);
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                    return;
                }
                


                // The grade is narrowed to byte for the request, and the reply is handled in
                // ResDataInfo.
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_Send_Membership_REQ(m_clubNo, m_userNo, m_memberClubNo, (byte)data.grade, data.day);
            }
            catch (Exception)
            {
                // Any exception while preparing or sending hides the wait UI and is otherwise
                // dropped.
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                return;
            }
        }


        public void OnClickDiamondShopOpen()
        {
            // Plays the click sound, then sends a pre-purchase request to the server.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_Before_REQ();
        }

        // 임시
        public void OnClickTempSendList()
        {
            LazySingleton<RALVEREL.SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Gift_Membership_Log_REQ(m_clubNo, "", 0, 20);
        }
    }

}
