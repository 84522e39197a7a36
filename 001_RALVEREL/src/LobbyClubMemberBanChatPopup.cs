/*
 * Lets a manager pick a chat-ban duration for a member and send it to the server. ShowPopup reads
 * the club, member club and member user numbers from the popup parameters and picks club or union
 * wording. Start wires the item buttons and preselects the one-day period. Clicking an item makes
 * it the only selected one. Confirm sends a chat-block set request with the selected period, and
 * the matching response clears the in-flight marker and closes the popup.
 */
using RALVEREL.club;
using hs_network;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
    public class LobbyClubMemberBanChatPopup : FullPopupMonoBehaviour {
        /// <summary>
        /// Preselected in Start; if no item carries this period, none starts selected and Confirm
        /// sends nothing until one is clicked.
        /// </summary>
        const _e_chat_block_period DefaultPeriod = _e_chat_block_period.block_1day;
        
        [SerializeField] Text _textTitle;
        [SerializeField] Text _infoText;
        [SerializeField] LobbyClubMemberBanChatItem[] _items;
        [SerializeField] Button _buttonConfirm;

        int _clubNo;
        int _memberClubNo;
        long _memberUserNo;
        
        Marker _marker = new Marker();
        
        protected LobbyClubMemberBanChatPopup() : base( PopupController.PopupType.ClubMemberBanChat ) { }
        
        protected override void Start()
        {
            base.Start();
            
            // 이벤트 할당
            _buttonConfirm.onClick.AddListener(OnClickConfirm);
            for (int i = 0, length = _items.Length; i < length; i++)
            {
                // Copies the loop index so each listener captures its own value instead of the
                // shared loop variable.
                int idx = i;
                _items[i].Button.onClick.AddListener(() => OnClickItem(idx));
            }

            // 초기화
            for (int i = 0, length = _items.Length; i < length; i++)
            {
                _items[i].SetSelect( _items[i].Period == DefaultPeriod );
            }
        }

        public override void ResDataInfo( pk_encoder pk )
        {
            if (pk is lcs_club.P_Club_Member_Detail_ChatBlock_Set_RES)
            {
                _marker.Unmark();
                OnClickClose();
            }
        }

        public override bool ShowPopup()
        {
            RectTransform componentInChildren = base.transform.GetComponent<RectTransform>();
            if (null != componentInChildren)
            {
                UIUtil.SetOffsets(componentInChildren, 0f, 0f, 0f, 0f);
            }

            _clubNo = _vParam.GetInt( "club_no" );
            _memberClubNo = _vParam.GetInt( "member_club_no" );
            _memberUserNo = _vParam.GetLong( "member_user_no" );

            // A member whose club differs from the viewed club gets the union wording; the same
            // club gets the club wording.
            if (_memberClubNo != _clubNo)
            {
                _textTitle.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_ban_chat_union").ParceNewLine();
                _infoText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_chat_ban_info_union").ParceNewLine();
            }
            else
            {
                _textTitle.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_ban_chat_club").ParceNewLine();
                _infoText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_chat_ban_info_club").ParceNewLine();
            }
            
            return true;
        }

        void OnClickItem(int idx)
        {
            // Clicking the item that is already selected does nothing, so once one is chosen
            // exactly one stays selected.
            if (_items[idx].IsSelected) return;

            for (int i = 0, length = _items.Length; i < length; i++)
            {
                _items[i].SetSelect( i == idx );
            }
        }

        void OnClickConfirm()
        {
            // The marker blocks repeated requests until the response arrives in ResDataInfo.
            if (_marker.Marked) return;
            _marker.Mark();

            foreach (var item in _items)
            {
                if (item.IsSelected)
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_ChatBlock_Set_REQ(
                        _clubNo,
                        _memberClubNo,
                        _memberUserNo,
                        item.Period
                    );
                    // Returns with the marker still set, leaving the response to clear it; only
                    // the first selected item is sent.
                    return;
                }
            }
            
            // With no item selected, the marker is released so Confirm can be pressed again.
            _marker.Unmark();
        }
    }
}
