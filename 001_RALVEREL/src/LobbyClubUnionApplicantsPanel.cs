/*
 * Loads the union applicant list from the server page by page and feeds it to the scroll. Enter,
 * and every approve response, restart loading from index 0. When the scroll reports that a row at
 * or past the received count has been bound, the next page is requested from that count. Each list
 * response goes through ResList, which advances the received count and hands the rows to the
 * scroll at their start index.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubUnionApplicantsPanel : BasePanel
    {
        [SerializeField] protected LobbyClubUnionApplicantsScroll _scroll;

        /// <summary>
        /// _recvDataIdx counts the rows received since the last response with s_idx 0. _sendDataIdx
        /// holds the start index of the last request, where -1 means none, so the same start is
        /// never requested twice in a row.
        /// </summary>
        protected int _recvDataIdx = 0;
        protected int _sendDataIdx = -1;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: after 10 rows have arrived, binding row 10 (an empty placeholder) requests
            // from index 10, while binding row 5 does nothing.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);
        }

        public override void Enter()
        {
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_club.P_Club_Union_Applicant_RES data:
                    ResList(data);
                    break;
                case lcs_club.P_Club_Union_Applicant_Approve_RES:
                    ResetScroll();
                    break;
            }
        }

        private void ResList(lcs_club.P_Club_Union_Applicant_RES res)
        {
            // A first-page response restarts the count, so a reload does not add to the old total.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }

            _recvDataIdx += res.datas.Count;

            var modelLists = new System.Collections.Generic.List<LobbyClubUnionApplicantsScroll.ModelData>();
            foreach (var data in res.datas)
            {
                modelLists.Add(new LobbyClubUnionApplicantsScroll.ModelData()
                {
                    data = data,
                    clubNo = _clubNo,
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, modelLists);
        }

        protected virtual void ResetScroll()
        {
            // The scroll creates Data in its Awake, so no request is sent before the scroll has
            // initialised.
            if (_scroll.Data == null)
            {
                return;
            }

            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            if (_sendDataIdx == startIdx)
            {
                return;
            }

            _sendDataIdx = startIdx;
            // The first page asks for one page of rows, and later pages ask for three pages at
            // once.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Applicant_REQ(_clubNo, startIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }
    }
}
