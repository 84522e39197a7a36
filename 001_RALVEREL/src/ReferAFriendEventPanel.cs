/*
 * Fills the referral event scroll from server responses and keeps DataManager's referrer-reward
 * alert flag in step with it. Init hooks the scroll's Initialized event, so models that arrived
 * before the scroll was ready are pushed once it is. ResList rebuilds the models and pushes them
 * at once if the scroll is ready. ResReward marks the matching row claimed and refreshes. After
 * each push or claim, CheckReferrerAlert recomputes the flag and emits the alert signal only when
 * the flag changes.
 */
using System.Collections.Generic;
using System.Linq;
using hs_network;
using static RALVEREL.lcs_msg;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ReferAFriendEventPanel : BasePanel
    {
        #region Inspector Fields

        [SerializeField] private ReferAFriendEventScroll _scroll;
        [SerializeField] private Button _shareButton;
        [SerializeField] private Text _friendText;
        [SerializeField] private Text _purchasedText;

        #endregion

        private List<ReferAFriendEventScroll.ModelData> _models = new List<ReferAFriendEventScroll.ModelData>();

        private void Start()
        {
            _shareButton.onClick.AddListener(OnClickShare);
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);

            _clubNo = clubNo;

            // Covers the case where the list response arrives before the scroll finishes
            // initializing.
            _scroll.Initialized += () => { SetScrollData(); };
        }

        public override void Enter()
        {
            base.Enter();
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            switch (pk)
            {
                case P_Refer_Friend_Event_Get_RES res:
                    ResList(res);
                    break;
                case P_Refer_Friend_Event_Referrer_Reward_RES res:
                    ResReward(res);
                    break;
            }
        }

        private void ResList(P_Refer_Friend_Event_Get_RES res)
        {
            // Shows the count of invited friends and the count of those who bought a membership.
            _friendText.text = GlobalFunction.DisplayNumerical(res.invited_friend_cnt);
            _purchasedText.text = GlobalFunction.DisplayNumerical(res.invited_friend_cnt_of_purchased_membership);

            // Rows are rebuilt from this response.
            _models.Clear();
            foreach (var refer in res.event_data_list)
            {
                _models.Add(new ReferAFriendEventScroll.ModelData
                {
                    data = refer,
                    isLast = refer.friend_cnt == res.event_data_list.Count
                });
            }

            if (_scroll.IsInitialized)
            {
                SetScrollData();
            }
        }

        private void SetScrollData()
        {
            // The total count is the model count and the start is 0, so every slot is replaced and
            // the view scrolls back to the top.
            _scroll.SetDisp(_models.Count, 0, _models);

            CheckReferrerAlert();
        }

        private void CheckReferrerAlert()
        {
            // True when at least one row is in enable_claim.
            var exit = _scroll.Data.Count(x => x.model.data.event_state == _e_refer_friend_event_state.enable_claim) > 0;
            if (exit != FSMonoSingleton<DataManager>.Instance.refer_gift_info.is_enable_refer_friend_referrer_reward)
            {
                FSMonoSingleton<DataManager>.Instance.refer_gift_info.is_enable_refer_friend_referrer_reward = exit;
                FSSignalService.Emit(FSSignalKeys.UpdateReferAFriendAlert);
            }
        }

        private void ResReward(P_Refer_Friend_Event_Referrer_Reward_RES res)
        {
            try
            {
                // First throws when no row has the returned friend count. The catch logs it,
                // leaving the rows and the alert flag as they were.
                _scroll.Data.First(x => x.model.data.friend_cnt == res.friend_cnt).model.data.event_state
                    = _e_refer_friend_event_state.claimed;
                _scroll.Refresh(false);
                CheckReferrerAlert();
            }
            catch (System.Exception e)
            {
                HSDebug.ErrLog("Refer", $"Reward Error {e}");
            }
        }

        protected virtual void ResetScroll()
        {
            if (_scroll.Data == null)
            {
                return;
            }
            SendListUpdate();
        }

        private void SendListUpdate()
        {
        }

        private void OnClickShare()
        {
            DLinkFunction.ShareReferAFriend();
        }
    }
}
