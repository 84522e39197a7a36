/*
 * Loads club leaderboard templates page by page into a scroll list. When the scroll's last visible
 * index reaches the number of items received, the panel requests the next page. Each request
 * carries the highest template number seen so far. Responses are added at the position where the
 * previous data ended. A delete removes the matching row, and an edit reloads the list from the
 * start.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RALVEREL
{
    public class ClubLeaderBoardTemplatePanel : BasePanel
    {
        [SerializeField] protected ClubLeaderBoardTemplateScroll _scroll;
        /// <summary>
        /// Start index of the last request; a repeat request for the same index is dropped, and -1
        /// lets the first request from 0 go through.
        /// </summary>
        private int _sendDataIdx = -1;
        /// <summary>
        /// Number of items received, which is also the start index of the next request.
        /// </summary>
        private int _recvDataIdx = 0;
        /// <summary>
        /// Highest tmp_no received, sent with each request.
        /// </summary>
        private int _lastTMPNo = 0;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        void OnChangeLastIndex(int lastIndex)
        {
            // Example: with 20 items received, last index 20 requests from 20, while last index 19
            // requests nothing.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);
            _clubNo = clubNo;
        }

        public override void Enter()
        {
            base.Enter();
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is lcs_club.P_Club_TLB_Template_List_RES listRes)
            {
                ResList(listRes);
            }
            else if (pk is lcs_club.P_Club_TLB_Template_Del_RES deleteRes)
            {
                ResDelete(deleteRes);
            }
            else if (pk is lcs_club.P_Club_TLB_Template_Edit_RES)
            {
                ResetScroll();
            }
        }

        private void ResList(lcs_club.P_Club_TLB_Template_List_RES res)
        {
            // The start is captured before the count grows, so the page lands right after the
            // earlier items.
            var startDataIndex = _recvDataIdx;
            _recvDataIdx += res.datas.Count;
            List<ClubLeaderBoardTemplateScroll.ModelData> modelDatas = new List<ClubLeaderBoardTemplateScroll.ModelData>();
            foreach (var data in res.datas)
            {
                ClubLeaderBoardTemplateScroll.ModelData newData = new ClubLeaderBoardTemplateScroll.ModelData
                {
                    data = data,
                    clubNo = _clubNo,
                };
                modelDatas.Add(newData);
                
                if (_lastTMPNo < data.tmp_no)
                {
                    _lastTMPNo = data.tmp_no;
                }
            }

            _scroll.SetDisp(res.total_cnt, startDataIndex, modelDatas);
        }

        private void ResDelete(lcs_club.P_Club_TLB_Template_Del_RES deleteRes)
        {
            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_template_delete_complate"));
            var dataIdx = _scroll.Data.List.FirstIndexOf(x => x.data != null && x.data.data.tmp_no == deleteRes.tmp_no);
            if (dataIdx >= 0)
            {
                _scroll.Data.RemoveOne(dataIdx);
                // Lowering the count keeps the next request index in line with the shortened list.
                _recvDataIdx--;
            }

            if (_scroll.Data.Count == 0)
            {
                _scroll.SetDisp(0, 0, null);
            }
        }

        /// <summary>
        /// Clears the paging state and requests from 0; does nothing when the scroll has no data
        /// container.
        /// </summary>
        protected virtual void ResetScroll()
        {
            if (_scroll.Data == null)
            {
                return;
            }

            _sendDataIdx = -1;
            _lastTMPNo = 0;
            _recvDataIdx = 0;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            if (_sendDataIdx == startIdx)
            {
                return;
            }
            
            _sendDataIdx = startIdx;
            // The first page asks for GetPageCount items and later pages for three times that,
            // e.g. 10, then 30.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Club_TLB_Template_List_REQ(_clubNo, _lastTMPNo, (_sendDataIdx == 0) ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }
    }
}
