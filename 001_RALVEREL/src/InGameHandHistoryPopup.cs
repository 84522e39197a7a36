/*
 * Shows a poker hand history browser for one table, where the user steps through hands with two
 * buttons or a slider. Each hand's log is fetched from the server, parsed by HandHistoryCOParser
 * and drawn into the table, seat, board, pot and scroll views. _hand_hst_stage_nos maps a position
 * in the history to a stage number, with 0 marking a slot whose stage is not yet known, while
 * _historyList caches log rows per stage. Navigation goes through CheckShowHistory, which renders
 * from cache when a stage is complete and otherwise calls SendPk; replies arrive in ResDataInfo,
 * fill both lists and render the hand if it is still selected. Requests go by index through the
 * game server (SendPk_V2) or by stage or page through the club server (SendPk_Detail), and
 * _send_pk blocks new requests while a reply or more chunks are pending.
 */
using DG.Tweening;
using RALVEREL.tour;
using hs_network;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameHandHistoryPopup: TopDimPopupMonoBehaviour
    {
        /// <summary>
        /// Display options filled by ShowPopup from the popup parameters and handed to the table,
        /// seat and board views on every render.
        /// </summary>
        [Serializable]
        public class Setting
        {
            /// <summary>( 방번호가 사용되지 않는 경우 방번호를 -1로 설정 ) </summary>
            public int ClubNo = -1;
            public _e_si_no SiNo;
            public int MaxSeat;
            public int GameOptionNo;
            public DataManager.SeatRingType RingType = DataManager.SeatRingType.SixMax;
            public _e_bounty BountyTy;
            public bool Tour;
            public string BrandName = "";
            public bool Satellite;
        }

        /// <summary>
        /// Replaced with a fresh Setting on every ShowPopup, so values set in the inspector only
        /// matter before the first show.
        /// </summary>
        [SerializeField] Setting _setting;
        [SerializeField] UnityEngine.UI.Text _title_text;
        [SerializeField] private RectTransform _move_obj;

        [Header("Game Layer")]
        [SerializeField] UnityEngine.UI.Text _stage_no_text;
        [SerializeField] LocationContainer _locationContainer;
        [SerializeField] GamePrefab _gamePrefab;
        [SerializeField] InGameHandHistoryTableUI _tableUI;
        [SerializeField] InGameHandHistorySeat _seat;
        [SerializeField] InGameHandHistoryBoards _boards;

        [Header("Scroll")]
        [SerializeField] InGameHandHistoryScroll _scroll;
        [SerializeField] UnityEngine.UI.Text[] _street_moneys_text;

        [Header("Slider")]
        [SerializeField] UnityEngine.UI.Text _hand_step_text;
        [SerializeField] GGButtonEx[] _navigation_btns_obj;
        [SerializeField] UnityEngine.UI.Slider _slider;  //< 핸드 히스토리

        /// <summary>
        /// Game key of the table; -1 means there is no table to ask, so the history length comes
        /// from the stage_info parameter and requests go to the club server.
        /// </summary>
        long _gcKey;
        /// <summary>
        /// True while a reply or further chunks of a split reply are awaited; SendPk returns early
        /// while it is set, and both reply handlers clear it first.
        /// </summary>
        bool _send_pk;
        /// <summary>
        /// Set between drag begin and drag end so intermediate slider values only update labels and
        /// buttons without requesting data.
        /// </summary>
        bool _slider_draging;

        DelayedExecutor _delayedExecutorDetail = new DelayedExecutor(0.5f);
        DelayedExecutor _delayedExecutorV2 = new DelayedExecutor(0.5f);

        HandHistoryCOParser _parser = new HandHistoryCOParser();
        /// <summary>
        /// Position-to-stage-number table where 0 means not yet known; ShowPopup fills it with
        /// zeros up to the expected count and AddStageNo writes known numbers, growing it when
        /// needed.
        /// </summary>
        List<long> _hand_hst_stage_nos = new List<long>();
        /// <summary>
        /// Index into _hand_hst_stage_nos of the selected hand; ShowPopup starts it at the last
        /// slot.
        /// </summary>
        int _hand_hst_navigation = 0;

        /// <summary>
        /// Cache of received logs, one DataInfo per stage number, cleared on each ShowPopup.
        /// </summary>
        List<DataInfo> _historyList = new List<DataInfo>();

        /// <summary>
        /// Stage number asked for at open time; when its reply arrives the selection jumps to its
        /// index and this resets to 0.
        /// </summary>
        int _call_stage_no;
        bool _isChangeTitle;

        /// <summary>
        /// Sum of stage number and hand index of the last club request sent, used by SendPk_Detail
        /// to drop an identical repeat; -1 before any request.
        /// </summary>
        long _lastHandIdx = -1;

        public InGameHandHistoryPopup()
            : base(PopupController.PopupType.InGameHandHistoryPopup)
        {
        }

        /// <summary>
        /// The left and right buttons only move the slider, so every selection change flows through
        /// OnSliderValueChanged. When _isChangeTitle is already true here, the popup's
        /// RectTransform offsets are zeroed so it fills its parent.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            _navigation_btns_obj[0].onClick.AddListener(OnClickLeft);
            _navigation_btns_obj[1].onClick.AddListener(OnClickRight);
            _slider.onValueChanged.AddListener(OnSliderValueChanged);

            if (App.IsHorizontal())
            {
                _dimButton.onClick.AddListener(OnClickClose);
            }

            if (_isChangeTitle)
            {
                RectTransform tr = transform.GetComponent<RectTransform>();
                if (tr == null)
                    return;
                UIUtil.SetOffsets(tr, 0, 0, 0, 0);
            }
        }

        public override long onGetGCKey()
        {
            return _gcKey;
        }

        public override Boolean ShowPopup()
        {
            base.ShowPopup();

            if (_move_obj != null)
            {
                _move_obj.DOAnchorPosX(0, 0.5f).SetEase(Ease.OutSine);
            }

            this._gcKey = _vParam.GetLong("gcKey");

            // A new Setting is built before the views are initialized because the location
            // container, table, seats and boards all take their layout from it; the ring type
            // follows from max_seat and the bounty type falls back to none when its key is absent.
            _setting = new Setting();
            _setting.ClubNo = _vParam.GetInt("club_no");
            _setting.SiNo = (_e_si_no)_vParam.GetInt("si_no");
            _setting.Tour = ModuleGameType.IsTour(_setting.SiNo);
            _setting.MaxSeat = _vParam.GetInt("max_seat");
            _setting.GameOptionNo = _vParam.GetInt("game_option_no");
            _setting.RingType = TableCommonFuction.GetSeatRingType(_setting.MaxSeat);
            _setting.BountyTy = _vParam.IsExistKey("bounty_ty") ? (_e_bounty)_vParam.GetObject("bounty_ty") : _e_bounty.none;
            _setting.BrandName = _vParam.GetString("brand_name");
            _setting.Satellite = (bool)_vParam.GetObject("satellite_stage");
            _isChangeTitle = _vParam.GetBool("is_change_title");

            _locationContainer.Initialize(_setting.RingType, ModuleGameType.ToGame(_setting.SiNo), 1f);
            _tableUI.Display(_setting, _parser);
            _seat.Initialize(_gcKey, _setting, _locationContainer, _gamePrefab);
            _boards.Initialize();

            _historyList.Clear();

            // With a table, the history length comes from the table's _hand_hst_count and the last
            // hand is selected; if the table is not found or its count is zero, the stage list is
            // left as it was.
            if (-1 != _gcKey)
            {
                TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
                if (tableInfo != null && 0 < tableInfo._hand_hst_count)
                {
                    _hand_hst_stage_nos = new List<long>(new long[tableInfo._hand_hst_count]);
                    _hand_hst_navigation = tableInfo._hand_hst_count - 1;
                }

                // A stage_info parameter names one hand to open: it is kept in _call_stage_no and
                // asked for by stage number through the game server, with _send_pk set so no other
                // request starts before the reply.
                if (_vParam.IsExistKey("stage_info"))
                {
                    _call_stage_no = (int)_vParam.GetLong("stage_info");

                    _send_pk = true;
                    SendPk_V2(_gcKey, _call_stage_no, 0, _hand_hst_stage_nos.Count);
                }
                else
                    CheckShowHistory(_e_hnd_hst_rewind.center);
            }
            else
            {
                // Without a table, stage_info is the number of hands, so that many unknown slots
                // are created and the last one is selected and loaded.
                int stage_info = (int)_vParam.GetLong("stage_info");
                _hand_hst_stage_nos = new List<long>(new long[stage_info]);
                _hand_hst_navigation = stage_info - 1;
                CheckShowHistory(_e_hnd_hst_rewind.center);
            }

            // The stage number label stays empty until a hand is actually rendered.
            UIUtil.SetTextWithEllipsis(_title_text, GetTitle());
            _stage_no_text.text = string.Empty;
            UpdateNavigationBtn();

            return true;
        }

        /// <summary>
        /// Club server detail replies go to ResDetail and game server index replies to ResInfoV2;
        /// any other packet only reaches the base class.
        /// </summary>
        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);

            if (pk is lcs_sys.P_Hnd_Hst_Detail_RES)
                ResDetail((lcs_sys.P_Hnd_Hst_Detail_RES)pk);
            else if (pk is gcs_play.P_Hnd_Hst_Info_V2_RES)
                ResInfoV2((gcs_play.P_Hnd_Hst_Info_V2_RES)pk);
        }

        /// <summary>
        /// 클럽 서버를 통해 요청한 핸드 히스토리 데이터 조회
        /// </summary>
        /// <param name="pk_"></param>
        private void ResDetail(lcs_sys.P_Hnd_Hst_Detail_RES pk_)
        {
            // Cleared before any check so that an error or a reply for another table does not
            // leave requests blocked; it is set again at the end when more chunks are still to
            // come.
            this._send_pk = false;

            if (pk_.err_cd != ls._e_err_t.no_error)
                return;

            if (this._gcKey != pk_.relay_gc_key)
                return;

            // Club server rows are copied field by field into the game server data format so both
            // reply paths share the DataInfo cache and the same parser.
            gcs.P_Hnd_Hst_Data data = new gcs.P_Hnd_Hst_Data();
            data.stage_no = pk_.stage_no;

            foreach (lcs.P_Hnd_Hst_Game_Data game_data_info in pk_.datas)
            {
                gcs.P_Hnd_Hst_Data._s_data s_data = new gcs.P_Hnd_Hst_Data._s_data();
                s_data.logCode = game_data_info.logCode;
                s_data.subCode_1 = game_data_info.subCode_1;
                s_data.subCode_2 = game_data_info.subCode_2;
                s_data.str_1 = game_data_info.str_1;
                s_data.str_2 = game_data_info.str_2;
                s_data.str_3 = game_data_info.str_3;
                s_data.str_4 = game_data_info.str_4;
                s_data.str_5 = game_data_info.str_5;
                data.data_list.Add(s_data);
            }

            // All chunks of one stage accumulate in a single DataInfo; DataInfo.SetData decides
            // whether a chunk replaces or appends.
            DataInfo data_info_ = FindHistoryInfo(pk_.stage_no);
            if (data_info_ == null)
                data_info_ = AddHistoryInfo(pk_.stage_no);
            data_info_.SetData(data, pk_.split_data.sent_total_cnt);

            if (pk_.split_data.is_list_end)
            {
                data_info_.recv_all_yn = true;

                // Only after the last chunk is the hand marked complete and its position resolved:
                // without a table the reply's hand_idx is the position, and 0 also moves the
                // selection to the first slot; otherwise the position is looked up among known
                // stage numbers. A result of -1 skips placement and rendering.
                int stage_idx = -1;

                if (-1 == _gcKey)
                {
                    stage_idx = pk_.hand_idx;
                    if (stage_idx == 0)
                        _hand_hst_navigation = 0;
                }
                else
                    stage_idx = GetStageNoIdx(pk_.stage_no);

                if (0 <= stage_idx)
                {
                    // 요청 stage_no
                    AddStageNo(stage_idx, pk_.stage_no);

                    // The reply also carries a page of stage numbers starting at s_idx; for
                    // example s_idx 76 with three entries fills slots 76, 77 and 78, padding the
                    // list with zeros if it is shorter.
                    for (int i = 0; i < pk_.stage_list.Count; ++i)
                    {
                        // 이전 stage_no
                        AddStageNo(pk_.s_idx + i, pk_.stage_list[i]);
                    }

                    if (_call_stage_no == pk_.stage_no)
                    {
                        _call_stage_no = 0;
                        _hand_hst_navigation = stage_idx;
                    }

                    // The hand is drawn only if it is still the selection; otherwise the selection
                    // moved while waiting, so CheckShowHistory renders or requests whatever is
                    // selected now.
                    if (_hand_hst_navigation == stage_idx)
                        UpdateHandHistory(pk_.stage_no);
                    else
                        CheckShowHistory(_e_hnd_hst_rewind.center);
                }
            }
            else
                _send_pk = true;
        }

        /// <summary>
        /// When the data came directly (is_recv_from_ls false) it is cached, placed at the reply's
        /// stage_idx and rendered the same way as in ResDetail. Otherwise the reply carries only
        /// the stage number for that index: it is recorded, a nonzero stage is then fetched from
        /// the club server by number, and a zero stage falls back to SendPk with send_ls_yn true,
        /// forcing a club server page request.
        /// </summary>
        private void ResInfoV2(gcs_play.P_Hnd_Hst_Info_V2_RES pk_)
        {
            this._send_pk = false;

            if (pk_.err != gs._e_err_t.no_error)
                return;

            if (pk_.is_recv_from_ls == false)
            {
                DataInfo data_info = FindHistoryInfo(pk_.data.stage_no);
                if (data_info == null)
                    data_info = AddHistoryInfo(pk_.data.stage_no);
                data_info.SetData(pk_.data, pk_.split_data.sent_total_cnt);

                if (pk_.split_data.is_list_end)
                {
                    data_info.recv_all_yn = true;
                    AddStageNo(pk_.stage_idx, pk_.data.stage_no);

                    if (_hand_hst_navigation == pk_.stage_idx)
                        UpdateHandHistory(pk_.data.stage_no);
                    else
                        CheckShowHistory(_e_hnd_hst_rewind.center);
                }
                else
                    _send_pk = true;
            }
            else
            {
                // 라이브 서버에서 가져오는 경우, 이전에 가지고 있는 데이터가 없으므로, 중복체크할 필요없이 현재 요청한 데이터 그대로 가져온다.
                AddStageNo(pk_.stage_idx, pk_.stage_no);
                // 요청 stage_no
                if (pk_.stage_no != 0)
                {
                    SendPk_Detail(_gcKey, _setting.SiNo, pk_.stage_no, 0, 0);
                    return;
                }

                SendPk(_e_hnd_hst_rewind.center, true);
            }
        }

        /// <summary>
        /// 해당 핸드의 배팅 상황 모습
        /// </summary>
        /// <param name="stageNo"></param>
        private void ShowTable(long stageNo)
        {
            // Payouts are computed before any view reads the parser.
            _parser.UpdatePayOut();

            _tableUI.Display(_setting, _parser);
            _seat.Display(_setting, _parser);
            _boards.Display(_setting, _parser);

            // Each street label shows the running pot up to that street, the sum of
            // StreetMoney[0..i]; street amounts 10, 20 and 30 give labels of 10, 30 and 60 before
            // chip formatting. StreetMoney needs at least as many entries as there are labels.
            for (int i_ = 0, cnt = _street_moneys_text.Length; i_ < cnt; ++i_)
            {
                long pot_ = 0;
                for (int j = 0; j <= i_; ++j)
                {
                    pot_ += _parser.StreetMoney[j];
                }
                _street_moneys_text[i_].text = GlobalFunction.DisplayGameChip(_setting.Tour, _setting.ClubNo, pot_);
            }
            _scroll.SetDisp(_setting.Tour, _setting.ClubNo, _parser);
        }

        /// <summary>
        /// Builds the title from the sb, bb, ante and name parameters. Ring games add stakes:
        /// SixPlusHo shows the small blind then the ante, while other games show small/big blind
        /// plus the ante in parentheses only when nonzero, so sb 1, bb 2, ante 0 ends at the big
        /// blind. Non-ring games show only game and name.
        /// </summary>
        string GetTitle()
        {
            long _sb = _vParam.GetLong("sb");
            long _bb = _vParam.GetLong("bb");
            long _ante = _vParam.GetLong("ante");

            if (ModuleGameType.IsRing(_setting.SiNo))
            {
                if (ModuleGameType.ToGame(_setting.SiNo) == _e_game.SixPlusHo) // 식스플러스는 앤티 먼저
                {
                    return string.Format("{0}_{1} {2} (Ante {3})",
                                         ModuleGameType.ToGameString_Short(_setting.SiNo),
                                         _vParam.GetString("name"),
                                         GlobalFunction.DisplayGameChip(_setting.Tour, _setting.ClubNo, _sb),
                                         GlobalFunction.DisplayGameChip(_setting.Tour, _setting.ClubNo, _ante));
                }

                return string.Format("{0}_{1} {2}/{3}{4}",
                                     ModuleGameType.ToGameString_Short(_setting.SiNo),
                                     _vParam.GetString("name"),
                                     GlobalFunction.DisplayGameChip(_setting.Tour, _setting.ClubNo, _sb),
                                     GlobalFunction.DisplayGameChip(_setting.Tour, _setting.ClubNo, _bb),
                                     _ante == 0 ? "" : string.Format("({0})", GlobalFunction.DisplayGameChip(_setting.Tour, _setting.ClubNo, _ante)));
            }

            return string.Format("{0}_{1}",
                                 ModuleGameType.ToGameString_Short(_setting.SiNo),
                                 _vParam.GetString("name"));
        }

        public override void ClosePopup(Boolean auto_close_ = false)
        {            
            // The Unity null check on gameObject logs and stops without closing; only a close with
            // auto_close_ false tells SmartFocusManager that the action on this table's key has
            // ended.
            if (this.gameObject == null)
            {
                HSDebug.ErrLog("InGame_Hand_History_Popup", "ClosePopup - gameObject is null");
                return;
            }

            // 팝업 레이어
            base.ClosePopup(auto_close_);

            if (false == auto_close_)
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gcKey);
        }

        /// <summary>
        /// Linear search returning the first cached entry with that stage number, or null.
        /// </summary>
        DataInfo FindHistoryInfo(long stage_no_)
        {
            return _historyList.Find(ref_ =>
            {
                return ref_.Data != null && ref_.Data.stage_no == stage_no_;
            });
        }

        /// <summary>
        /// Pads with zero slots so the index exists before writing; with 3 entries and index 5,
        /// zeros are added at 3, 4 and 5, then slot 5 is set. The index must not be negative.
        /// </summary>
        void AddStageNo(int sv_idx_, long stage_no_)
        {
            for (int i = _hand_hst_stage_nos.Count; i < sv_idx_ + 1; ++i)
            {
                _hand_hst_stage_nos.Add(0);
            }
            _hand_hst_stage_nos[sv_idx_] = stage_no_;
        }
        /// <summary>
        /// Returns the first position holding the stage number, or -1; because unknown slots hold
        /// 0, looking up 0 returns the first unknown slot.
        /// </summary>
        int GetStageNoIdx(long stage_no_)
        {
            for (int i = 0; i < _hand_hst_stage_nos.Count; ++i)
            {
                if (_hand_hst_stage_nos[i] == stage_no_)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Adds an empty, incomplete entry; both callers look it up with FindHistoryInfo first, so
        /// each stage has one entry.
        /// </summary>
        DataInfo AddHistoryInfo(long stage_no_)
        {
            DataInfo data = new DataInfo(stage_no_);
            _historyList.Add(data);
            return data;
        }

        /// <summary>
        /// 현재 슬라이더, 핸드 히스토리 표기
        /// </summary>
        void UpdateNavigationBtn()
        {
            // The counter is one-based, e.g. 3 / 10 for index 2 of 10, and shows 0 when the list
            // is empty.
            _hand_step_text.text = string.Format("<color=#00ff71>{0}</color> / {1}",
                                                 _hand_hst_stage_nos.Count == 0 ? 0 : _hand_hst_navigation + 1,
                                                 _hand_hst_stage_nos.Count);

            _navigation_btns_obj[0].SetDisable(_hand_hst_navigation == 0);
            _navigation_btns_obj[1].SetDisable(_hand_hst_stage_nos.Count <= _hand_hst_navigation + 1);

            // With one hand or none the slider is parked at its maximum and locked; otherwise its
            // range is the index range and its value follows the selection unless the user is
            // dragging. Setting the value fires OnSliderValueChanged, which returns at once when
            // it already matches the selection.
            if (1 >= _hand_hst_stage_nos.Count)
            {
                _slider.value = _slider.maxValue = _hand_hst_stage_nos.Count;
                _slider.interactable = false;
            }
            else
            {
                _slider.maxValue = _hand_hst_stage_nos.Count - 1;
                if (_slider_draging == false)
                    _slider.value = _hand_hst_navigation;
            }

        }

        /// <summary>
        /// 핸드 히스토리 업데이트
        /// </summary>
        /// <param name="stage_no_"></param>
        /// <returns></returns>
        bool UpdateHandHistory(long stage_no_)
        {
            // Renders only a cached stage whose chunks have all arrived, returning false otherwise
            // so CheckShowHistory can request it. The parser is cleared and reparsed each time
            // before the views, title and stage label refresh.
            DataInfo data_info = FindHistoryInfo(stage_no_);
            if (data_info == null)
                return false;

            if (data_info.recv_all_yn == false)
                return false;

            _parser.Clear();
            _parser.ProcessParse(ModuleGameType.ToGame(_setting.SiNo), data_info.Data);

            ShowTable(data_info.Data.stage_no);

            UIUtil.SetTextWithEllipsis(_title_text, GetTitle());
            _stage_no_text.text = string.Format("#{0}", data_info.Data.stage_no);

            UpdateNavigationBtn();

            return true;
        }

        /// <summary>
        /// 핸드 히스토리 팝업 표시
        /// </summary>
        /// <param name="navigation_type_"></param>
        void CheckShowHistory(_e_hnd_hst_rewind navigation_type_)
        {
            // forward lowers the index by one, backward raises it by one, and center keeps it. An
            // index past the end is clamped to the last slot, while a negative one, such as
            // forward at slot 0, changes nothing and only refreshes the buttons.
            int navi = _hand_hst_navigation;
            switch (navigation_type_)
            {
                case _e_hnd_hst_rewind.forward:
                    navi -= 1;
                    break;
                case _e_hnd_hst_rewind.backward:
                    navi += 1;
                    break;
            }

            if (navi >= _hand_hst_stage_nos.Count)
                navi = _hand_hst_stage_nos.Count - 1;

            if (0 <= navi && navi < _hand_hst_stage_nos.Count)
            {
                _hand_hst_navigation = navi;
                // A known stage that renders from cache needs no request; an unknown slot or an
                // incomplete entry goes to SendPk with the same direction.
                if (_hand_hst_stage_nos[navi] != 0)
                {
                    if (UpdateHandHistory(_hand_hst_stage_nos[navi]) == true)
                    {
                        UpdateNavigationBtn();
                        return;
                    }
                }
                SendPk(navigation_type_);
            }

            UpdateNavigationBtn();
        }

        /// <summary>
        /// 핸드 히스토리 조회후 데이터 업데이트
        /// </summary>
        /// <param name="navigation_type_"></param>
        /// <param name="send_ls_yn"></param>
        void SendPk(_e_hnd_hst_rewind navigation_type_ = _e_hnd_hst_rewind.center, Boolean send_ls_yn = false)
        {
            // Nothing is sent while a reply is pending or when the selected stage is already
            // complete; the selected index must lie within _hand_hst_stage_nos.
            if (_send_pk)
                return;

            DataInfo data_info = FindHistoryInfo(_hand_hst_stage_nos[_hand_hst_navigation]);
            if (data_info != null && data_info.recv_all_yn == true)
                return;

            // With a table, the game server is asked by index unless send_ls_yn forces the club
            // server path.
            if (-1 != _gcKey && send_ls_yn == false)
            {
                SendPk_V2(_gcKey, 0, _hand_hst_navigation, _hand_hst_stage_nos.Count);
                return;
            }

            int s_idx = 0;
            int page_size = 0;

            // For an unknown stage a page of 50 stage numbers is requested around the selection.
            // With index 100, forward starts at 51 so the page ends at 100, center starts at 76,
            // and backward starts at 100; starts below 0 are raised to 0. For a known stage start
            // and page size stay 0 and the request is by stage number.
            if (_hand_hst_stage_nos[_hand_hst_navigation] == 0)
            {
                page_size = 50;
                switch (navigation_type_)
                {
                    case _e_hnd_hst_rewind.forward:
                        s_idx = Mathf.Max(0, _hand_hst_navigation - page_size + 1);
                        break;
                    case _e_hnd_hst_rewind.center:
                        s_idx = Mathf.Max(0, _hand_hst_navigation - page_size / 2 + 1);
                        break;
                    case _e_hnd_hst_rewind.backward:
                        s_idx = _hand_hst_navigation;
                        break;
                }
            }

            SendPk_Detail(_gcKey, _setting.SiNo, _hand_hst_stage_nos[_hand_hst_navigation], _setting.GameOptionNo, _hand_hst_navigation, s_idx, page_size);
        }

        /// <summary>
        /// 핸드 히스토리페이지 데이터 Req
        /// </summary>
        /// <param name="gcKey"></param>
        /// <param name="stageNo"></param>
        /// <param name="stageIdx"></param>
        /// <param name="totalCount"></param>
        private void SendPk_V2(long gcKey, long stageNo, int stageIdx, int totalCount)
        {
            // The request is handed to _delayedExecutorV2, built with 0.5f, rather than sent
            // directly, with its arguments captured in the lambda.
            _delayedExecutorV2.Execute(() => LazySingleton<SocketManager>.Instance.Sender.game_P_Hnd_Hst_Info_V2_REQ(gcKey, stageNo, stageIdx, totalCount));
        }

        /// <summary>
        /// 클럽 핸드 히스토리 데이터 Req
        /// </summary>
        /// <param name="gcKey"></param>
        /// <param name="siNo"></param>
        /// <param name="stageNo"></param>
        /// <param name="gameOptionNo"></param>
        /// <param name="handIdx"></param>
        /// <param name="sIdx"></param>
        /// <param name="pageSize"></param>
        void SendPk_Detail(long gcKey, _e_si_no siNo, long stageNo, int gameOptionNo = 0, int handIdx = 0, int sIdx = 0, int pageSize = 0)
        {
            // Inside the delayed action, a request whose stage number plus hand index equals the
            // last one sent is dropped; stage 500 at index 3 gives 503. ClubNo is read from
            // _setting when the action runs.
            _delayedExecutorDetail.Execute(() =>
            {
                if (stageNo + handIdx == _lastHandIdx) return;
                _lastHandIdx = stageNo + handIdx;
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Hnd_Hst_Detail_REQ(gcKey, siNo, _setting.ClubNo, stageNo, gameOptionNo, handIdx, sIdx, pageSize);
            });
        }

        #region 이벤트
        /// <summary>
        /// Plays the click sound, then slides _move_obj to x -1200 over half a second and closes
        /// when the tween completes; without _move_obj, ClosePopupRoutine is started instead.
        /// </summary>
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // 닫기 버튼 에니메이션.
            if (_move_obj != null)
            {
                _move_obj.DOAnchorPosX(-1200, 0.5f).SetEase(Ease.OutSine).OnComplete(() => { ClosePopup(); });
            }
            else
            {
                StartCoroutine(ClosePopupRoutine());
            }
        }

        /// <summary>
        /// Only moves the slider; OnSliderValueChanged then does the navigation.
        /// </summary>
        public void OnClickLeft()
        {
            _slider.value -= 1;
        }

        public void OnClickRight()
        {
            _slider.value += 1;
        }

        void OnSliderValueChanged(float value)
        {
            // Repeated values are ignored, so slider updates made by UpdateNavigationBtn do not
            // trigger loading. During a drag only the labels follow, and loading waits for
            // OnSliderValueChangedEnd.
            if (_hand_hst_navigation == (int)value)
                return;
            _hand_hst_navigation = (int)value;
            if (_slider_draging == false)
                CheckShowHistory(_e_hnd_hst_rewind.center);
            else
                UpdateNavigationBtn();
        }

        /// <summary>
        /// 슬라이더 드래그 시작
        /// </summary>
        public void OnSliderValueChangedBegin()
        {
            _slider_draging = true;
        }

        /// <summary>
        /// 슬라이더 드래그 끝
        /// </summary>
        public void OnSliderValueChangedEnd()
        {
            // Loads whatever index the slider stopped at once the drag ends.
            _slider_draging = false;
            CheckShowHistory(_e_hnd_hst_rewind.center);
        }
        #endregion

        /// <summary>
        /// Holds one stage's log rows; recv_all_yn turns true only when a reply marks its list end,
        /// and only then will UpdateHandHistory render it.
        /// </summary>
        public class DataInfo
        {
            public bool recv_all_yn = false;
            public gcs.P_Hnd_Hst_Data Data;

            public DataInfo(long stage_no_)
            {
                Data = new gcs.P_Hnd_Hst_Data();
                Data.stage_no = stage_no_;
                Data.data_list = new List<gcs.P_Hnd_Hst_Data._s_data>();
            }

            /// <summary>
            /// A chunk that alone holds sent_total_cnt_ rows is a full copy, so earlier rows are
            /// cleared and replaced; smaller chunks are appended. With a total of 30, one chunk of
            /// 30 replaces the list, while chunks of 20 and 10 build it up in two steps.
            /// </summary>
            public void SetData(gcs.P_Hnd_Hst_Data data_, ushort sent_total_cnt_)
            {
                if (Data != null)
                {
                    if (data_.data_list.Count == sent_total_cnt_)
                        Data.data_list.Clear();
                }
                Data.data_list.AddRange(data_.data_list);
            }
        }
    }
}
