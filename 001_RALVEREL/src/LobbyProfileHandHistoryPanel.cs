/*
 * Loads hand history for the profile list page by page as the user scrolls. Show stores the game
 * type and list key and restarts from index 0. ResList turns each server response into row models
 * and hands them to the scroll along with the total count and start index. The scroll raises
 * onChangeLastIndex whenever a higher row is bound. Once that row index reaches the number of rows
 * received so far, the next page is requested from there.
 */
using RALVEREL;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class LobbyProfileHandHistoryPanel : BasePanel
    {
        [SerializeField]
        protected LobbyProfileHandHistoryScroll _scroll = default;

        /// <summary>
        /// Start index of the last request. A value of -1 means none, so a restart at 0 always
        /// sends.
        /// </summary>
        protected int _sendDataIdx = -1;
        /// <summary>
        /// Number of rows received so far, which is also the start index of the next page.
        /// </summary>
        protected int _recvDataIdx = 0;
        private _e_gametype _gameType;
        private int _handHistoryListKey;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: after 5 rows are received, binding row 5 requests rows from 5, while
            // binding rows 0 to 4 does nothing.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        public void Show(_e_gametype type, int handHistoryListKey)
        {
            _gameType = type;
            _handHistoryListKey = handHistoryListKey;

            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            RALVEREL.lcs_sys.P_Hnd_Hst_Main_RES res = pk as RALVEREL.lcs_sys.P_Hnd_Hst_Main_RES;
            if (res != null)
            {
                ResList(res);
            }
        }

        private void ResList(lcs_sys.P_Hnd_Hst_Main_RES res)
        {
            // A response that starts at 0 restarts the count, so a reset does not add to the old
            // total.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }

            _recvDataIdx += res.datas.Count;

            List<LobbyProfileHandHistoryScroll.ModelData> list = new List<LobbyProfileHandHistoryScroll.ModelData>();

            foreach (var data in res.datas)
            {
                list.Add(new LobbyProfileHandHistoryScroll.ModelData()
                {
                    game = data,
                    clubNo = _clubNo,
                    timeZoneMinute = res.time_zone_minute
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, list);
        }

        /// <summary>
        /// 리스트 처음으로 이동.
        /// </summary>
        protected virtual void ResetScroll()
        {
            // No request is sent until the scroll has created Data in its Awake.
            if (_scroll.Data == null)
                return;

            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        /// <summary>
        /// 리스트 갱신.
        /// </summary>
        /// <param name="startIdx"></param>
        private void SendListUpdate(int startIdx)
        {
            // A repeat of the same start index is dropped, so repeated scroll events sent before
            // the reply arrives produce a single request.
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            // The first page asks for one screen of rows and later pages for three. With a page
            // count of 6, that is 6 rows from 0, then 18 rows from 6.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Hnd_Hst_Main_REQ(
                _clubNo, 
                _gameType,
                startIdx,
                _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, 
                _handHistoryListKey);
        }
    }
}
