/*
 * Ring-game version of the authorization panel. It requests the applicant list with the game key
 * and turns each returned user into a scroll model whose approve event sends a process request. It
 * then reacts to process responses by removing a failed entry or by requesting the list again.
 */
namespace RALVEREL
{
    using static gcs_play;
    using hs_network;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class InGameBuyInAuthorizationRingPanel : InGameBuyInAuthorizationPanel
    {
        public override void ResDataInfo(pk_encoder pk)
        {
            // The base call comes first; after it, only list responses and process responses are
            // handled here, one type per packet.
            base.ResDataInfo(pk);

            P_Club_Auth_Buyin_List_RES res;
            if ((res = pk as P_Club_Auth_Buyin_List_RES) != null)
            {
                this.ResList(res);
                return;
            }

            P_Club_Auth_Buyin_Process_RES res2;
            if ((res2 = pk as P_Club_Auth_Buyin_Process_RES) != null)
            {
                this.ResBuyInApprove(res2);
                return;
            }
        }

        private void ResList(P_Club_Auth_Buyin_List_RES res)
        {
            List<InGameBuyInAuthorizationScroll.ModelData> totalList = new List<InGameBuyInAuthorizationScroll.ModelData>();
            foreach (var p in res.user_list)
            {

                var model = new InGameBuyInAuthorizationScroll.ModelData
                {
                    user_no = p.user.user_no,
                    user_id = p.user.user_id,
                    nickname = p.user.nickname,
                    country_code = p.user.country_code,
                    user_img = p.user.user_img,
                    user_img_prev = p.user.user_img_prev,
                    membership = p.user.user_membership
                };
                // Each row's accept or reject therefore becomes a process request for that row's
                // user_no through OnApprove.
                model.onClickApprove.AddListener(this.OnApprove);

                totalList.Add(model);
            }

            // The whole list replaces the scroll contents at once, with the count and a start
            // index of 0.
            this._scroll.SetDisp(totalList.Count, 0, totalList);

            // Both bulk buttons are enabled only when at least one applicant is listed, which also
            // restores them after an approve-all or reject-all click disabled them.
            this._approveAllButton.interactable = 0 < totalList.Count;
            this._rejectAllButton.interactable = 0 < totalList.Count;
        }

        private void ResBuyInApprove(P_Club_Auth_Buyin_Process_RES res)
        {
            // On an error, the row for the response's user_no is removed, stopping at the first
            // match; entries without a model are skipped.
            if (res.err_cd != 0)
            {
                for (int i = 0; i < this._scroll.Data.Count; ++i)
                {
                    var model = this._scroll.Data.List[i];
                    if (model?.data == null)
                    {
                        continue;
                    }

                    if (model.data.user_no == res.user_no)
                    {
                        this._scroll.Data.RemoveOne(i);
                        break;
                    }
                }

                return;
            }

            // On success with applicants still waiting, the list is requested again; when none
            // remain, the popup closes itself instead.
            if (res.is_remain_applicant)
            {
                this.ResetScroll();
            }
        }

        protected override void SendListUpdate(int startIdx)
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Club_Auth_Buyin_List_REQ(base._gcKey);
        }

        protected override void OnApprove(bool isApprove, long userNo)
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Club_Auth_Buyin_Process_REQ(_gcKey, userNo, isApprove);
        }
    }
}
