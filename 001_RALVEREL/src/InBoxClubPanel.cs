/*
 * Pages a club's inbox list from the server in blocks of 50, requesting more when the scroll
 * reports its last visible index. _recvDataIdx counts items received so far and becomes the next
 * start index. _sendDataIdx remembers the last requested start, so repeated scroll events for the
 * same position send one request. Each response is handed to the scroll, and the club's inbox
 * alert is cleared.
 */
using hs_network;

namespace RALVEREL {
    public class InBoxClubPanel : BasePanel {
        /// <summary>
        /// -1 means nothing has been requested, so the first request for index 0 after a reset
        /// always goes out.
        /// </summary>
        protected int _sendDataIdx = -1;
        protected int _recvDataIdx = 0;

        [UnityEngine.SerializeField]
        protected InBoxClubScroll _scroll;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // A request is sent only when the last index has reached the received count.
            if (_recvDataIdx > lastIndex)
            {
                return; // 이미 패킷 수신 받아서 패널에 들어있는 아이템들 수가 last index 처리했는데도 여전히 큰 경우.
            }

            SendListUpdate(_recvDataIdx);
        }

        public override void Enter() {
            base.Enter();
            ResetScroll();
        }

        public override void ResDataInfo(pk_encoder pk) {
            var pkt = pk as lcs_sys.P_Inbox_Club_List_RES;
            if (null != pkt) {
                ResList(pkt);
            }
        }

        void ResList(lcs_sys.P_Inbox_Club_List_RES res)
        {
            // A response starting at 0 restarts the count, so a reset list does not add to the old
            // total.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }

            _recvDataIdx += res.datas.Count;
            var list = new System.Collections.Generic.List<InBoxClubScroll.ModelData>();
            foreach (var data in res.datas)
            {                
                list.Add(new InBoxClubScroll.ModelData() { data = data , clubNo = _clubNo});
            }
            _scroll.SetDisp(res.total_cnt, res.s_idx, list);
            // Clears the club's inbox alert and emits a signal carrying the club number so alert
            // displays refresh.
            DataManager.Instance.Alert_SetInbox_Club(_clubNo, false);
            FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _clubNo));
        }

        protected virtual void ResetScroll() {
            // Does nothing until the scroll has a data object; otherwise it clears the request
            // memory and asks for the first page.
            if (null == _scroll.Data)
                return;

            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        void SendListUpdate(int startIdx) {
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            SocketManager.Instance.Sender.lcs_P_Inbox_Club_List_REQ(_clubNo, _sendDataIdx, 50);
        }
    }
}
