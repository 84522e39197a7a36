/*
 * Requests, shows and acts on a tournament's buy-in authorization list one page at a time. Each
 * list response becomes scroll rows whose approve event calls OnApprove. The scroll sizes its data
 * to total_cnt and fills rows from s_idx. When the scroll binds an index at or past the count of
 * rows received, the next page is requested from that count. Approve replies show a toast on
 * success, or remove that user's row on error.
 */
using RALVEREL.gs;
using hs_network;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameBuyInAuthorizationTourPanel : InGameBuyInAuthorizationPanel
    {
        protected override void Start()
        {
            base.Start();
            // Subscribed after base.Start. The scroll raises this from UpdateViewsHolder each time
            // a higher item index is bound.
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        void OnChangeLastIndex(int lastIndex)
        {
            // Example: 20 rows have been received (indices 0-19) and the scroll binds placeholder
            // index 20, so the next request starts at 20.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);
            if (pk is lcs_club.P_Club_Autho_Ask_List_RES res)
            {
                ResList(res);
            }
            else if (pk is lcs_club.P_Club_Autho_Buyin_Approve_RES res2)
            {
                ResBuyInApprove(res2);
            }
        }

        void ResList(lcs_club.P_Club_Autho_Ask_List_RES res)
        {
            // A first-page response restarts the count, so a refreshed list counts from zero
            // instead of adding to the old total.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }

            // Example: s_idx 0 with 10 rows gives 10, then s_idx 10 with 30 rows gives 40, the
            // next start index.
            _recvDataIdx += res.list.Count;


            var modelList = new List<InGameBuyInAuthorizationScroll.ModelData>();
            foreach (var item in res.list)
            {
                var model = new InGameBuyInAuthorizationScroll.ModelData()
                {
                    user_no = item.user_no,
                    user_id = item.user_id,
                    nickname = item.nickname,
                    country_code = item.country_code,
                    user_img = item.user_img,
                    user_img_prev = item.user_img_prev,
                    membership = item.user_membership
                };
                model.onClickApprove.AddListener(OnApprove);
                modelList.Add(model);
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, modelList);

            _approveAllButton.interactable = res.total_cnt > 0;
            _rejectAllButton.interactable = res.total_cnt > 0;
        }

        void ResBuyInApprove(lcs_club.P_Club_Autho_Buyin_Approve_RES res)
        {
            if (res.err_cd != ls._e_err_t.no_error)
            {
                for (int i = 0; i < _scroll.Data.Count; i++)
                {
                    var model = _scroll.Data.List[i];
                    if (model?.data != null && model.data.user_no == res.target_user_no)
                    {
                        _scroll.Data.RemoveOne(i);
                        return;
                    }
                }
            }
            else
            {
                PopupManager.Instance.ShowToastMessage(res.is_approve ? Localization.LocalizationService.Instance.GetTextByKey("msg_acceptance_complete") : Localization.LocalizationService.Instance.GetTextByKey("msg_reject_complete"));

                if (res.is_remain_list)
                {
                    ResetScroll();
                }
            }
        }

        protected override void SendListUpdate(int startIdx)
        {
            // Each higher bound index raises OnChangeLastIndex before the reply updates
            // _recvDataIdx. Without this check, the same start index would be requested many
            // times.
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            // The first page asks for one page of rows and later pages ask for three. The page
            // size comes from the scroll's item prefab.
            SocketManager.Instance.Sender.lcs_club_P_Club_Autho_Ask_List_REQ(_tourNo, _clubNo, startIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }

        protected override void OnApprove(bool isApprove, long userNo)
        {
            SocketManager.Instance.Sender.lcs_club_P_Club_Autho_Buyin_Approve_REQ(_tourNo, _clubNo, ClubManager.Instance.get_club_union(_clubNo), userNo, isApprove);
        }
    }
}
