/*
 * Shows a player's tournament summary and a paged, lazily loaded list of past tournaments,
 * filtered by the item flag. Enter requests the summary and restarts the list at index 0.
 * ResDataInfo routes each response to ResMain or ResList, and ResList hands the rows to the
 * scroll. When the scroll binds a row at or past the number of rows received so far,
 * OnChangeLastIndex asks for the next batch. _recvDataIdx and _sendDataIdx together decide which
 * request goes out.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MePanelMyTournamentPanel : BasePanel
    {
        [SerializeField] protected MePanelMyTournamentScroll _scroll;

        /// <summary>
        /// Start index of the last list request. Starting at -1 lets any start index, including 0,
        /// pass the repeat check in SendListUpdate.
        /// </summary>
        private int _sendDataIdx = -1;
        /// <summary>
        /// Rows received since the last response that started at 0, which is also where the next
        /// batch must begin.
        /// </summary>
        private int _recvDataIdx;

        [SerializeField] private Text _playedTournamentText;
        [SerializeField] private Text _winText;
        [SerializeField] private Text _inTheMoneyText;
        [SerializeField] private Text _vpipPerText;
        [SerializeField] private Text _perPerText;
        [SerializeField] private Text _cbetPerText;
        [SerializeField] private Text _n3BetPerText;
        [SerializeField] private Text _wtsdPerText;
        [SerializeField] private Text _wssdPerText;
        [SerializeField] private GameObject[] _showItmButtons;
        
        [SerializeField] private Button _itmOnButton;
        [SerializeField] private Button _itmOffButton;

        private bool _is_item_set;
        
        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
            // The on button turns the filter off and the off button turns it on. OnClickItm
            // ignores a click that leaves the state unchanged.
            _itmOnButton.onClick.AddListener(() => OnClickItm(false));
            _itmOffButton.onClick.AddListener(() => OnClickItm(true));
        }
        
        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: 10 rows have been received, so _recvDataIdx is 10. Once row 10 is bound,
            // the next batch is requested from index 10, and SendListUpdate drops the same request
            // when rows 11, 12 and later are bound.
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
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Pub_Hnd_Hst_Main_REQ();
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is lcs_sys.P_Pub_Hnd_Hst_List_RES res)
            {
                ResList(res);
            }
            else if (pk is lcs_sys.P_Pub_Hnd_Hst_Main_RES main)
            {
                ResMain(main);
            }
        }

        private void ResList(lcs_sys.P_Pub_Hnd_Hst_List_RES res)
        {
            // A batch starting at 0 begins a fresh list, so the running count restarts before this
            // batch is added.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }
            
            _recvDataIdx += res.datas.Count;
            
            var list = new System.Collections.Generic.List<MePanelMyTournamentScroll.ModelData>();
            foreach (var data in res.datas)
            {
                list.Add(new MePanelMyTournamentScroll.ModelData(){data = data, clubNo = _clubNo});
            }
            
            _scroll.SetDisp(res.total_cnt, res.s_idx, list);
            
            // The buttons follow the flag in the response, not the click that caused it.
            _showItmButtons[0].SetActive(res.itm_only);
            _showItmButtons[1].SetActive(!res.itm_only);
        }

        private void ResMain(lcs_sys.P_Pub_Hnd_Hst_Main_RES res)
        {
            _playedTournamentText.text = GlobalFunction.DisplayNumerical(res.played_cnt);
            _winText.text = GlobalFunction.DisplayNumerical(res.win_cnt);
            _inTheMoneyText.text = GlobalFunction.DisplayNumerical(res.itm_cnt);
            _vpipPerText.text = $"{res.vpip_per} %";
            _perPerText.text = $"{res.per_per} %";
            _cbetPerText.text = $"{res.cbet_per} %";
            _n3BetPerText.text = $"{res.n3bet_per} %";
            _wtsdPerText.text = $"{res.wtsd_per} %";
            _wssdPerText.text = $"{res.wssd_per} %";
        }
        
        protected virtual void ResetScroll()
        {
            // Data is created in the scroll's Awake. Before that there is nothing to fill, so no
            // request is sent.
            if (object.ReferenceEquals(_scroll.Data, null))
            {
                return;
            }
            
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            // Blocks repeated requests for one start index until a different start is asked for.
            if (_sendDataIdx == startIdx)
            {
                return;
            }
            
            _sendDataIdx = startIdx;
            // The first page asks for one screen of rows and later batches ask for three. Example:
            // a page count of 8 requests 8 rows from 0, then 24 rows from 8.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Pub_Hnd_Hst_List_REQ(
                _is_item_set,
                startIdx,
                _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }
        
        private void OnClickItm(bool isOn)
        {
            if (_is_item_set == isOn)
            {
                return;
            }
            
            _is_item_set = isOn;
            ResetScroll();
        }
    }
}
