/*
 * System tab of the inbox. Enter resets the request tracking and asks for the list, and each list
 * response replaces the scroll's content, clears this club's system alert and emits UpdateAlert so
 * the popup refreshes its badges. The scroll reports the highest item index it has bound; when
 * that reaches the number of entries received, another list request goes out, and _sendDataIdx
 * stops the same start index from being requested twice in a row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class InBoxSystemPanel : BasePanel
    {
        [SerializeField] protected InBoxSystemScroll _scroll = null;
        /// <summary>
        /// Number of entries in the last list response; used as the start index of the next
        /// request.
        /// </summary>
        protected int _recvDataIdx = 0;

        private UnityEngine.Events.UnityAction<int> _onShowDetail = null;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: after 20 entries arrive, _recvDataIdx is 20, and only a reported index of
            // 20 or more triggers SendListUpdate(20).
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        public void Init(int clubNo, UnityEngine.Events.UnityAction<int> onShowDetail)
        {
            base.Init(clubNo);

            _onShowDetail = onShowDetail;
        }
        public override void Enter()
        {
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is lcs_sys.P_Inbox_System_List_RES list)
            {
                ResList(list);
            }
        }
        private void ResList(lcs_sys.P_Inbox_System_List_RES res)
        {
            // The count from this response, not a running total: each response is written from
            // index 0 over the whole list.
            _recvDataIdx = res.datas.Count;

            var models = new List<InBoxSystemScroll.ModelData>();
            foreach (lcs.P_Inbox_Sys_Info d in res.datas)
            {
                models.Add(new InBoxSystemScroll.ModelData()
                {
                    data = d,
                    clubNo = _clubNo,
                    onShowDetail = _onShowDetail,
                });
            }
            _scroll.SetDisp(
                res.datas.Count,
                0,
                models);

            // The alert for this club is cleared as soon as a list arrives, and the signal carries
            // the club number so InBoxPopup2's slot accepts it.
            DataManager.Instance.Alert_SetInbox_Sys(_clubNo, false);

            FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _clubNo));
        }
        protected virtual void ResetScroll()
        {
            // No request is sent while the scroll's data helper has not been created yet.
            if (_scroll.Data == null)
            {
                return;
            }

            // Resetting to -1 lets SendListUpdate(0) go out even if the previous request also
            // started at 0.
            _sendDataIdx = -1;

            SendListUpdate(0);
        }
        private void SendListUpdate(int startIdx)
        {
            // A repeat of the last start index is dropped; the request itself carries only the
            // language, not startIdx.
            if (_sendDataIdx == startIdx)
            {
                return;
            }
            _sendDataIdx = startIdx;
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Inbox_System_List_REQ(_e_language.english);
        }
        /// <summary>
        /// Start index of the last request sent; -1 lets the next request through whatever its
        /// start index.
        /// </summary>
        protected int _sendDataIdx = -1;
    }
}
