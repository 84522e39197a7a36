/*
 * Shows the player's TDollar balance together with a paged, filterable history list grouped under
 * date headers. ShowPopup subscribes to balance updates, draws the balance, shows the first filter
 * entry and initialises the panel. SendUpdate requests a page for the current view uid and filter.
 * Draw_P_ME_TDollar_History_RES drops responses for other uids, merges the rows into _group_list
 * with a header row before each new date, and hands the whole list to the panel. A filter choice
 * or a balance update calls the panel's ChangeFilter. The KYC flag from the latest response is
 * passed on when the redeem popup opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class TDollarHistoryPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private TDollarHistoryPopup_Panel _panel;
        [SerializeField] private GGTextWithIcn _currency_dollar_text;
        [SerializeField] private GameObject _redeemBtnObj;

        /// <summary>
        /// Sequence key of the current query. It is replaced on each filter change so that late
        /// responses to an older query are ignored.
        /// </summary>
        private int _view_uid;
        /// <summary>
        /// Database position returned by the server and sent back with the next request; reset to 0
        /// with a new query.
        /// </summary>
        private long _db_start_idx = 0;
        /// <summary>
        /// Number of date header rows inside _group_list, so _group_list.Count minus this value is
        /// the number of data rows.
        /// </summary>
        private int _group_item_count = 0;
        private List<TDollarHistory.GroupListData> _group_list = new List<TDollarHistory.GroupListData>();
        /// <summary>
        /// False until a history response arrives; passed to the redeem popup.
        /// </summary>
        private bool _verified_of_kyc = false;

        #region Filter
        [SerializeField] private UIFilter _filter;
        private FilterInfo _filterInfo;
        private int _selectFilterIdx = 0;
        /// <summary>
        /// Sent as the history type with each request; starts as all and changes only through
        /// OnCompleteSelectOrder.
        /// </summary>
        private _e_filter_tdollar_history _ft_history_ty = _e_filter_tdollar_history.all;
        #endregion

        public TDollarHistoryPopup() : base(PopupController.PopupType.TDollarHistoryPopup)
        { }

        public override long onGetGCKey()
        {
            return 0;
        }

        // Start is called before the first frame update
        void Start()
        {
            // Registered once in Start, so reopening the popup does not add more handlers.
            _filter._button.onClick.AddListener(OnClickFilter);
        }

        /// <returns>팝업 초기화 성공 여부 반환</returns>
        public override bool ShowPopup()
        {
            RectTransform rTransform = this.transform.GetComponent<RectTransform>();
            if (rTransform != null)
            {
                UIUtil.SetOffsets(rTransform, 0f, 0f, 0f, 0f);
            }


            Set_Signal_Manager(true);


            DispCurrentTDollar();

            // Filter data is fetched again on every show, and the first entry is put in the filter
            // label.
            _filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.TDollarHistory);

            FilterInfo.Data data = _filterInfo.data[0];
            _filter.SetFilterData(data);

            _panel.gameObject.SetActive(true);
            _panel.Init();

            _redeemBtnObj.SetActive(FSMonoSingleton<DataManager>.Instance.ShowRedeemBtn);

            return true;
        }

        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.UpdateBalance, OnSignalUpdateBalance);
        }

        public void OnSignalUpdateBalance(HSVariant vParam)
        {
            DispCurrentTDollar();

            _panel.ChangeFilter();
        }

        /// <summary>
        /// TDollarHistoryPopup.ClosePopup()
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);

            // Disconnects after the base close, pairing with the connect in ShowPopup.
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// 게임 내역 조회 요청
        /// </summary>
        /// <param name="s_idx_">조회를 시작할 idx</param>
        /// <param name="change_filter_">필터 값 변경 여부</param>
        public void SendUpdate(int s_idx_, bool change_filter_ = false)
        {
            // 필터가 변경된 상태이면 view_uid 새로 채번하고 mysql start index 초기화.
            if (change_filter_)
            {
                // A fresh uid makes any response to the previous filter fail the uid check in
                // Draw_P_ME_TDollar_History_RES.
                _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
                _db_start_idx = 0;
            }

            // 요청
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_ME_TDollar_History_REQ(_view_uid
                , _ft_history_ty
                , s_idx_
                , _panel.GetPageCnt()
                , _db_start_idx
                );
        }

        /// <summary>
        /// 현재 TDollar 금액 표기
        /// </summary>
        void DispCurrentTDollar()
        {
            _currency_dollar_text.SetText(GlobalFunction.DisplayTDollorNumerical(FSMonoSingleton<AccountManager>.Instance.GetTDollar()));
        }

        /// <summary>
        /// 게임 내역 조회 결과
        /// </summary>
        public void Draw_P_ME_TDollar_History_RES(lcs_sys.P_ME_TDollar_History_RES pk_)
        {
            if (pk_.view_uid != _view_uid)
            {
                return;
            }

            _verified_of_kyc = pk_.verified_of_kyc;

            // mysql start index 갱신
            _db_start_idx = pk_.db_start_idx;

            // A response starting at row 0 rebuilds the grouped list from scratch.
            if (pk_.s_idx == 0)
            {
                _group_list.Clear();
                _group_item_count = 0;
            }

            // 날짜가 변경되는지 체크하여 날짜를 띄울 리스트 생성
            for (int i = 0; i < pk_.datas.Count; ++i)
            {
                int real_pos = pk_.s_idx + i;

                // Rows must continue from the data rows already held; a gap aborts the rest of the
                // response without drawing. For example, with 20 data rows and 3 headers in 23
                // entries, a page starting at 20 is accepted and one starting at 25 is logged and
                // dropped.
                if (0 != real_pos && real_pos > (_group_list.Count - _group_item_count))
                {
                    HSDebug.ErrLog("TDollar_History", string.Format("Draw_P_ME_TDollar_History_RES real_pos:{0} pre_list_cnt:{1}", real_pos, (_group_list.Count - _group_item_count)));
                    return;
                }

                // A header is added before the first row, and before any row whose month and day
                // differ from the previous entry; that entry may itself be a header holding the
                // same row. Rows from two dates therefore produce header, row, row, header, row.
                if (0 == real_pos
                        || false == GlobalTimeManager.CheckSame_MonthDate(_group_list[_group_list.Count - 1].list.log_time, pk_.datas[i].log_time))
                {
                    TDollarHistory.GroupListData ins_data = new TDollarHistory.GroupListData();
                    ins_data.is_main = true;
                    ins_data.list = pk_.datas[i];

                    _group_list.Add(ins_data);
                    ++_group_item_count;
                }

                TDollarHistory.GroupListData data = new TDollarHistory.GroupListData();
                data.is_main = false;
                data.list = pk_.datas[i];

                _group_list.Add(data);
            }

            // The total counts server rows plus the headers built so far, so the panel reserves
            // room for headers of loaded rows only. The start index is 0 because the whole list is
            // resent each time.
            _panel.SetDisp(pk_, pk_.total_cnt + _group_item_count, 0, _group_list);
        }

        /// <summary>
        /// ClosePopup
        /// </summary>
        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator fullscreen = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (fullscreen != null)
            {
                yield return StartCoroutine(fullscreen.MoveOutFullScreen());
            }

            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickTDollarRedeem()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowTDollarRedeem(_verified_of_kyc);
        }

        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelectOrder, ETheme.Light);
        }

        private void OnCompleteSelectOrder(int idx)
        {
            _filter.SetFilterData(_filterInfo.data[idx]);
            _selectFilterIdx = idx;
            // The selected entry's etc value is cast to the history filter type, so the filter
            // data must carry matching enum values.
            _ft_history_ty = (_e_filter_tdollar_history)_filterInfo.data[idx].etc;

            _panel.ChangeFilter();
        }
    }
}
