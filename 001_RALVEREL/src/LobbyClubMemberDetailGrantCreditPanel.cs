/*
 * Shows an agent's grant-credit history with its balance and guards the send-out and claim-back
 * buttons behind a server permission check. History is fetched in pages: the scroll reports the
 * farthest index bound, and when that reaches the received count, the next page is requested. A
 * click marks a shared marker and sends a permission check. The popup for that action opens only
 * when the reply arrives while the marker is set and the check succeeded. Completed send-out or
 * claim-back replies reload the history from the start.
 */
using System.Collections.Generic;
using DG.Tweening;
using static RALVEREL.lcs;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailGrantCreditPanel : MonoBehaviour
    {
        /// <summary>
        /// A start of -1 means nothing has been requested, so the first request for index 0 always
        /// passes the duplicate check.
        /// </summary>
        protected int _sendDataIdx = -1;
        
        [SerializeField]
        protected LobbyClubMemberDetailGrantCreditScroll _scroll;
        /// <summary>
        /// Number of rows received so far. It is also the start index of the next page.
        /// </summary>
        protected int _recvDataIdx;
        [SerializeField]
        private Button _sendOutButton;
        [SerializeField]
        private Button _claimBackButton;
        [SerializeField]
        private Text _agentCreditTitleText;
        [SerializeField]
        private Text _agentCreditBalanceText;

        private int _clubNo;
        private long _agentNo;
        
        /// <summary>
        /// Both balances come from the latest list reply and are handed to the send-out and
        /// claim-back popups.
        /// </summary>
        private long _agentBalance;
        private long _clubBalance;

        private string _role;

        private _s_club_profile _profile;

        /// <summary>
        /// Set while a permission check is waiting for its reply. It blocks a second click and
        /// tells the reply handler to open a popup.
        /// </summary>
        private Marker _checkMarker = new Marker();
        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
            _sendOutButton.onClick.AddListener(OnClickSendOut);
            _claimBackButton.onClick.AddListener(OnClickClaimBack);
        }
        private void OnChangeLastIndex(int lastIndex)
        {
            // A page is requested once the farthest bound row reaches the received count. With 10
            // rows received, binding index 10 requests the page starting at 10. Further events for
            // that index are dropped by the duplicate check.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }
        public void Init(int clubNo,long agentNo,string role,_s_club_profile profile)
        {
            // Clearing the marker on Init keeps a check left pending from an earlier opening from
            // blocking the buttons.
            _checkMarker.Unmark();
            _clubNo = clubNo;
            _agentNo = agentNo;
            _profile = profile;
            _role = role;
            _agentCreditTitleText.text = ModuleClub.GetString_RoleCreditBalance(role);
        }
        public void Show()
        {
            ResetScroll();
        }
        public void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is P_Club_Agent_Grant_Credit_RES pGrantCreditRes)
                ResList(pGrantCreditRes);
            else if(pk is P_Club_Agent_Send_Out_RES || pk is P_Club_Agent_Claim_Back_RES)
                ResetScroll();
            else if (pk is P_Club_Member_MenuPermission_Check_RES menuRes)
            {
                // A reply arriving with no click pending, or with an error code, opens nothing.
                // The marker is cleared in every case so the buttons work again.
                if (_checkMarker.Marked && menuRes.err_cd == 0)
                {
                    switch (menuRes.menu_name)
                    {
                        // A "p2" check is sent by the claim-back button, and a "p1" check by the
                        // send-out button. The send-out popup also gets the club balance.
                        case "p2":
                            FSMonoSingleton<PopupManager>.Instance.ShowClubGrantClaimBack(_clubNo, _agentBalance, _profile);
                            break;
                        case "p1":
                            FSMonoSingleton<PopupManager>.Instance.ShowClubGrantSendOut(_clubNo, _agentBalance, _clubBalance, _profile);
                            break;
                    }
                }
                _checkMarker.Unmark();
            }
        }

        private void ResList(P_Club_Agent_Grant_Credit_RES res)
        {
            // A reply for index 0 is a fresh list, so the received count restarts before this page
            // is added.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }
            _recvDataIdx += res.data_list.Count;
            var models = new List<LobbyClubMemberDetailGrantCreditScroll.ModelData>();
            foreach (var item in res.data_list)
            {
                models.Add(new LobbyClubMemberDetailGrantCreditScroll.ModelData()
                {
                    agent = item,
                    clubNo = _clubNo,
                    timeZoneMinute = res.time_zone_minute
                });
            }
            _scroll.SetDisp(res.total_cnt, res.s_idx, models);

            _agentBalance = res.agent_balance;
            _clubBalance = res.club_balance;
            _agentCreditBalanceText.text = GlobalFunction.DisplayCash(_clubNo, res.agent_balance);
        }



        protected virtual void ResetScroll()
        {
            // Before the scroll's Awake has created Data there is nothing to reset and nothing is
            // requested.
            if (_scroll.Data == null) return;
            // Rows are cleared only after the list is set up. In both cases the request index is
            // reset so page 0 is sent again even if it was the last request.
            if (_scroll.IsInitialized)
            {
                _scroll.Data.RemoveItems(0, _scroll.Data.Count, false);
                _scroll.Refresh(false, false);
            }
            _sendDataIdx = -1;
            SendListUpdate(0);
        }
        private void SendListUpdate(int startIdx)
        {
            if (_sendDataIdx == startIdx) return;
            _sendDataIdx = startIdx;
            // The first page asks for one screen of rows and later pages ask for three. With a
            // page count of 8, start 0 requests 8 rows and start 8 requests 24.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Grant_Credit_REQ(_clubNo, _agentNo,startIdx , _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }
        private void OnClickClaimBack()
        {
            if (_checkMarker.Marked) return;
            _checkMarker.Mark();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_MenuPermission_Check_REQ(_clubNo,
                "p2");
        }
        private void OnClickSendOut()
        {
            if (_checkMarker.Marked) return;
            _checkMarker.Mark();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_MenuPermission_Check_REQ(_clubNo,
                "p1");

        }
    }
}
