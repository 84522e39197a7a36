/*
 * Shows the blind structure for the selected blind-up speed. Init stores the club, game type and
 * speed, and Enter then requests the latest blind sets for that game type. That response is kept
 * and looked up by speed; the matching set's detail comes from the DataManager cache or a network
 * request. The detail, from either source, arrives in ResDataInfo and becomes one scroll row per
 * level. Turning on a speed toggle stores the new speed and repeats the lookup.
 */
using static RALVEREL.lcs;
using static RALVEREL.lcs_mtt;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TournamentBlindsPanel : BasePanel
    {
        private _e_si_no _siNo;                             // 게임 타입
        private _e_bliend_up_speed _blindUpSpeedSet;        // 블라인드 업 스피드
        private System.Collections.Generic.List<P_Blind_Pair> _blindList; // 블라인드 정보

        [SerializeField]
        private TournamentBlindsScroll _scroll;
        [SerializeField]
        private Toggle[] _blindToggles; // slow / standard / fast 선택

        private void Start()
        {
            // 선택된 블라인드 스피드를 토글에 표시
            for (int i = 0; i < _blindToggles.Length; i++)
            {
                // Toggle index i maps to speed value i+1, so index 0 is value 1. The variable is
                // declared inside the loop, so each listener captures its own speed.
                var blindUpSpeed = (_e_bliend_up_speed)((byte)i + 1);
                if (blindUpSpeed == _blindUpSpeedSet)
                {
                    _blindToggles[i].isOn = true;
                }

                _blindToggles[i].onValueChanged.AddListener((isOn) =>
                {
                    // Only the toggle being turned on triggers a reload; the one turned off is
                    // ignored.
                    if (isOn) OnClickBlindSpeed(blindUpSpeed);
                });
            }
        }

        /// <summary>
        /// 해당 팝업에서는 쓰지 않기 때문에 TournamentBlindsPopup에서 호출하도록 함.
        /// </summary>
        /// <param name="clubNo"></param>
        /// <param name="siNo"></param>
        /// <param name="blindUpSpeedSet"></param>
        public void Init(int clubNo, _e_si_no siNo, _e_bliend_up_speed blindUpSpeedSet)
        {
            base.Init(clubNo);

            _clubNo = clubNo;
            _siNo = siNo;
            _blindUpSpeedSet = blindUpSpeedSet;
        }
        public override void Enter()
        {
            base.Enter();

            // The request is keyed by game type only; the speed is applied later in
            // SendListUpdate.
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Blinds_Latest_REQ(_siNo);
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            // Packets of any other type are ignored.
            switch (pk)
            {
                case P_Tour_Blinds_Detail_Info_RES msg:
                    ResList(msg);
                    break;
                case P_Tour_Blinds_Latest_RES msg:
                    ResTour_Blinds_Latest_RES(msg);
                    break;
            }
        }

        private void ResList(P_Tour_Blinds_Detail_Info_RES res)
        {
            var dataList = new System.Collections.Generic.List<TournamentBlindsScroll.ModelData>();

            // idx follows the response order and becomes the level number shown in each row.
            int idx = 0;
            foreach (var info in res.datas)
            {
                dataList.Add(new TournamentBlindsScroll.ModelData() { info = info, clubNo = _clubNo, idx = idx, siNo = _siNo });
                idx++;
            }

            // A start index of 0 replaces the whole list and scrolls back to the top.
            _scroll.SetDisp(res.datas.Count, 0, dataList);
        }
        /// <summary>
        /// TOUR_BLINDS_LIST_REQ 요청에 대한 응답
        /// </summary>
        /// <param name="res"></param>
        private void ResTour_Blinds_Latest_RES(P_Tour_Blinds_Latest_RES res)
        {
            _blindList = res.data_list;

            ResetScroll();
        }

        /// <summary>
        /// 토너먼트리스트의 블라인드 , 블라인드업, 블라인드 종류가 변경되면 호출
        /// </summary>
        protected virtual void ResetScroll()
        {
            // Data is created in the scroll's Awake, so nothing is sent before the scroll has
            // initialised.
            if ((_scroll.Data == null)) return;

            SendListUpdate();
        }

        private void SendListUpdate()
        {
            if (_blindList == null) return;

            // If no set matches the selected speed, nothing is redrawn and the previous rows stay.
            var info = _blindList.FirstOrDefault(x => x.speed == _blindUpSpeedSet);
            if (info == null) return;

            var res = DataManager.Instance.GetBlindStructure(0, info.blind_set_no);
            if (res != null)
            {
                // Cached detail is passed through ResDataInfo so that it follows the same path as
                // a network response, and no request is sent.
                ResDataInfo(res);
                return;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Blinds_Detail_Info_REQ(0, info.blind_set_no);
        }

        /// <summary>
        /// 블라인드 정보 속도 타입 선택
        /// SLOW, NORMAL, FAST, TURBO
        /// </summary>
        /// <param name="type"></param>
        private void OnClickBlindSpeed(_e_bliend_up_speed type)
        {
            _blindUpSpeedSet = type;
            // 변경된 블라인드 타입을 스크롤에 다시 그림.
            ResetScroll();
        }
    }
}
