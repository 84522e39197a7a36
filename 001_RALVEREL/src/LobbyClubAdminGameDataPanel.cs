/*
 * Fetches the club's admin game history page by page and hands each response to the scroll list.
 * Show sets the game type filter and list key, then restarts from index 0. The scroll's last-index
 * event requests more rows once a row not yet received is bound. ResList turns each response into
 * row models placed at the response's start index.
 */
using System.Collections.Generic;
using hs_network;
using static RALVEREL.lcs_club;
using UnityEngine;

namespace RALVEREL
{
    public class LobbyClubAdminGameDataPanel : BasePanel
    {
        [SerializeField] protected LobbyClubAdminGameDataScroll _scroll;

        /// <summary>
        /// Start index of the latest request; -1 means none, so the first request after a reset is
        /// never skipped. _recvDataIdx counts rows received since the last response that began at
        /// 0.
        /// </summary>
        protected int _sendDataIdx = -1;
        protected int _recvDataIdx;

        _e_gametype _gameType;
        int _handHistoryListKey;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        /// <summary>
        /// With a page count of 10, the first request brings 10 rows, so _recvDataIdx is 10.
        /// Binding row 10 then requests from 10, and repeated events for the same start are dropped
        /// by SendListUpdate.
        /// </summary>
        void OnChangeLastIndex(int lastIndex)
        {
            if (_recvDataIdx <= lastIndex)
                SendListUpdate(_recvDataIdx);
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);
            _gameType = _e_gametype.all;
        }

        public void Show(_e_gametype type, int handHistoryListKey)
        {
            _gameType = type;
            _handHistoryListKey = handHistoryListKey;
            
            ResetScroll();
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_club.P_Club_Admin_Game_History_RES adminGameHistoryRes:
                    ResList(adminGameHistoryRes);
                    break;
            };
        }

        void ResList(P_Club_Admin_Game_History_RES res)
        {
            if (res.s_idx == 0)
                _recvDataIdx = 0;
            
            _recvDataIdx += res.datas.Count;
            var items = new List<LobbyClubAdminGameDataScroll.ModelData>();
            foreach (var data in res.datas)
            {
                items.Add(new LobbyClubAdminGameDataScroll.ModelData()
                {
                    game = data,
                    clubNo = _clubNo,
                    timeZoneMinute = res.time_zone_minute,
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, items);
        }

        protected virtual void ResetScroll()
        {
            if (_scroll.Data == null) return;

            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        void SendListUpdate(int startIdx)
        {
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Game_History_REQ(_clubNo, _gameType, startIdx,
                _sendDataIdx == 0
                    ? _scroll.GetPageCount()
                    : _scroll.GetPageCount() * 3, _handHistoryListKey);
        }
    }
}
