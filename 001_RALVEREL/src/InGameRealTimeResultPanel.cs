/*
 * Panel inside the real-time result popup that requests results when entered and fills two lists
 * from the replies. Hand results go to the card scroll, and spectators go to the observer scroll
 * in pages of four. _selectCardIdx tracks the observer page in focus. Scroll edges, snapping and
 * the left and right buttons all update it, and SetScrollButton then enables only the buttons that
 * can still move.
 */
using Com.TheFallenGames.OSA.Core;
using static RALVEREL.gcs_play;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 게임하는 리얼타임 결과 패널 (하단 카드 부분)
/// </summary>
namespace RALVEREL
{
    public class InGameRealTimeResultPanel : BasePanel
    {
        [SerializeField] protected InGameRealTimeResultScroll _scroll;
        [SerializeField] protected InGameRealTimeResultObserverScroll _scrollSpc;

        [SerializeField] private Button _leftButton;
        [SerializeField] private Button _rightButton;

        [SerializeField] protected Snapper8 _snap;

        private long _gcKey;
        private _e_si_no _siNo;
        private bool _isTour;
        private int _selectCardIdx; //패 포커스한 인덱스 번호

        void Start()
        {
            SetScrollButton();

            _scrollSpc.ScrollPositionChanged += (pos) =>
            {
                // Reaching either end of the normalized scroll range moves the focus to the first
                // or last page.
                if (pos <= 0)
                {
                    _selectCardIdx = 0;
                    SetScrollButton();
                }
                else if (pos >= 1)
                {
                    _selectCardIdx = _scrollSpc.Data.Count - 1;
                    SetScrollButton();
                }
            };

            _snap.SnappingEndedOrCancelled += () =>
            {
                float unused;

                // When snapping settles, the page nearest the middle of the view becomes the
                // focus; the distance output is not needed.
                _selectCardIdx = _snap.GetMiddleVH(out unused).ItemIndex;

                SetScrollButton();
            };

            _leftButton.onClick.AddListener(() =>
            {
                // At the first page the click does nothing; otherwise the focus steps back and the
                // view scrolls smoothly to that page.
                if (_selectCardIdx == 0)
                {
                    return;
                }

                _selectCardIdx--;
                SetScrollButton();

                _scrollSpc.SmoothScrollTo(_selectCardIdx);
            });

            _rightButton.onClick.AddListener(() =>
            {
                if (_selectCardIdx == _scrollSpc.Data.Count - 1)
                {
                    return;
                }

                _selectCardIdx++;
                SetScrollButton();

                _scrollSpc.SmoothScrollTo(_selectCardIdx);
            });
        }

        private void SetScrollButton()
        {
            // With 3 pages and focus 1 both buttons are enabled, at focus 2 only left is enabled,
            // and with no pages both are off.
            _leftButton.interactable = _selectCardIdx > 0;
            _rightButton.interactable = _selectCardIdx < _scrollSpc.Data.Count - 1;
        }

        public void Init(int clubNo, long gcKey, _e_si_no siNo, bool isTour)
        {
            _gcKey = gcKey;
            _siNo = siNo;
            _isTour = isTour;

            // Stores the game details used to label result rows and to send the request, then runs
            // the base panel setup with the club number.
            Init(clubNo);
        }

        public override void Enter()
        {
            base.Enter();

            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            // Only the two result packet types are handled here; any other packet is ignored.
            switch (pk)
            {
                case P_Realtime_Result_Hnd_INFO p_realtime_result_hnd:
                    ResListHnd(p_realtime_result_hnd); break;
                case P_Realtime_Result_Spc_INFO p_realtime_result_spc:
                    ResListSpc(p_realtime_result_spc); break;
                default:
                    return;
            }
        }

        private void ResListHnd(P_Realtime_Result_Hnd_INFO res)
        {
            var modelList = new List<InGameRealTimeResultScroll.ModelData>();

            foreach (var data in res.data_list)
            {
                modelList.Add(new InGameRealTimeResultScroll.ModelData
                {
                    _clubNo = _clubNo,
                    _gcKey = _gcKey,
                    _siNo = _siNo,
                    _isTour = _isTour,
                    data = data
                });
            }

            _scroll.SetDisp(res.data_list.Count, 0, modelList);
        }

        private void ResListSpc(P_Realtime_Result_Spc_INFO res)
        {
            var modelList = new List<InGameRealTimeResultObserverScroll.ModelData>();

            // Users are split into pages of four, rounding up: 10 users give 2 full pages and 1
            // page of 2, so 3 pages.
            var quotient = res.users.Count / 4;
            var remainder = res.users.Count % 4;
            var totalCnt = quotient + (remainder == 0 ? 0 : 1);

            for (var i = 0; i < totalCnt; i++)
            {
                var model = new InGameRealTimeResultObserverScroll.ModelData();

                for (var j = 0; j < 4; j++)
                {
                    var idx = i * 4 + j;

                    if (res.users.Count > idx)
                    {
                        model.data.Add(res.users[idx]);
                    }
                }

                modelList.Add(model);
            }

            _scrollSpc.SetDisp(totalCnt, 0, modelList);

            // A new spectator list always starts with the focus on the first page.
            _selectCardIdx = 0;
            SetScrollButton();
        }

        protected virtual void ResetScroll()
        {
            // Data is created in the scroll's Awake, so a null here means the scroll is not yet
            // initialized, and no request is sent.
            if (_scroll.Data == null)
            {
                return;
            }

            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Realtime_Result_REQ(_gcKey);
        }
    }
}
