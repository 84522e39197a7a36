/*
 * Shows the detailed result of one tournament. The top part holds the name, time range, multi-day
 * step and prize category, and below it is a paged list of player results from the server. Init
 * copies the tournament settings (bounty flag, satellite stage and target, multi-day step, stop
 * flag, pools) from the variant into fields before SetUI lays out the header and picks the prize
 * block. Enter requests the first page. Further pages are requested when the list reports a
 * displayed index at or past the rows received. Each reply redraws the prize block using the
 * reply's stack flag, then passes the rows, tagged with the panel's settings, to the scroll view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 게임결과 상세 Tour패널
    /// </summary>
    public class InGameResultTourPanel : BasePanel
    {
        /// <summary>
        /// 토너먼트명
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _nameText;
        /// <summary>
        /// Its last child is expanded at the end of SetUI, after the header content is set.
        /// </summary>
        [SerializeField] private UnityEngine.UI.VerticalLayoutGroup _layout;
        /// <summary>
        /// prize pool, w-prize pool, bounty, stack bounty
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _categoryPrizeText;

        /// <summary>
        /// This block holds the time and single pool line. It is shown whenever the bounty block is
        /// hidden.
        /// </summary>
        [Header("Normal")]
        [SerializeField] private GameObject _blindsObj;
        /// <summary>
        /// 게임 실행 시간
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _timeText;
        /// <summary>
        /// prize
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _blindsText;

        /// <summary>
        /// This block shows the total, regular and bounty pools. It is active only for bounty
        /// tournaments outside stack mode.
        /// </summary>
        [Header("Bounty")]
        [SerializeField] private GameObject _bountyPrizeObj;
        /// <summary>
        /// 게임 실행 시간
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _timeTextBounty;
        /// <summary>
        /// prize
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _totalPrizeText;
        /// <summary>
        /// prize
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _regularPrizeText;
        /// <summary>
        /// Bounty prize
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _bountyPrizeText;

        /// <summary>
        /// This block is shown whenever the multi-day step is not none.
        /// </summary>
        [Header("MultiDay")]
        [SerializeField] private GameObject _multiDayObj;
        /// <summary>
        /// daily title
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _multiDayText;

        /// <summary>
        /// CE Game여부
        /// </summary>
        private bool _isUnionGame;
        /// <summary>
        /// 게임 코드키
        /// </summary>
        private long _gcKey;

        /// <summary>
        /// 토너먼트번호
        /// </summary>
        private int _tourNo;

        /// <summary>
        /// 토너먼트 prize pool
        /// </summary>
        private long _prizePool;
        /// <summary>
        /// 토너먼트 bounty pool
        /// </summary>
        private long _bountyPrize;


        /// <summary>
        /// Satellite 단계 단계
        /// </summary>
        private tour._e_satellite_stage _satelliteStage;
        /// <summary>
        /// Satellite 최종 게임명
        /// </summary>
        private string _targetName;
        /// <summary>
        /// Satellite 티켓 발급수
        /// </summary>
        private int _prizeCount;
        /// <summary>
        /// Satellite 티켓 발급되고 남은 상금
        /// </summary>
        private long _restPrize;

        /// <summary>
        /// multiday 여부
        /// </summary>
        private tour._e_multiday_step _multiDay;


        /// <summary>
        /// Stop 여부
        /// </summary>
        private bool _isStop;
        /// <summary>
        /// bounty 여부
        /// </summary>
        private bool _isBounty;

        /// <summary>
        /// ListView 컴포넌트
        /// </summary>
        [SerializeField] protected InGameResultTourScroll _scroll;

        /// <summary>
        /// 패킷 요청 인덱스
        /// </summary>
        private int _sendDataIdx = -1;
        /// <summary>
        /// 수신받은 인덱스
        /// </summary>
        private int _recvDataIdx = 0;


        #region Unity
        void Start()
        {
            // Every index the scroll view reports as its new highest displayed item goes to
            // OnChangeLastIndex, which may request the next page.
            _scroll.onChangeLastIndex += (ev) => OnChangeLastIndex(ev);
        }
        #endregion

        #region Init
        /// <summary>
        /// 패널초기화
        /// </summary>
        /// <param name="clubNo"></param>
        /// <param name="vParam"></param>
        public void Init(int clubNo, HSVariant vParam)
        {
            base.Init(clubNo);
            // True only when is_union_game equals 1. It decides whether each row shows its club
            // name.
            _isUnionGame = 1 == vParam.GetInt("is_union_game");
            // A value of -1 makes SetUI use the variant's title instead of the tour name from
            // table info.
            _gcKey = vParam.GetLong("gc_key");

            _tourNo = vParam.GetInt("tour_no");

            _prizePool = vParam.GetLong("prize_pool");
            _bountyPrize = vParam.GetLong("bounty_prize");


            _isBounty = vParam.GetBool("is_bounty");
            _targetName = vParam.GetString("targetName");
            // The int is narrowed to a byte before the enum cast, so only its low 8 bits are kept.
            // The same applies to multiDay below.
            _satelliteStage = (tour._e_satellite_stage)((byte)vParam.GetInt("satelliteStage"));


            _prizeCount = vParam.GetInt("prize_count");
            _restPrize = vParam.GetLong("rest_prize");


            _multiDay = (tour._e_multiday_step)(byte)vParam.GetInt("multiDay");


            // When set, satellite stages show the plain prize pool instead of the ticket pool
            // text.
            _isStop = vParam.GetBool("isStop");


            // SetUI must come last, because it reads the fields set above.
            SetUI(vParam);

        }

        public override void Enter()
        {
            base.Enter();

            //첫페이지 요청
            ResetScroll();
        }
        #endregion

        #region UI 갱신
        /// <summary>
        /// UI 갱신
        /// </summary>
        private void SetUI(HSVariant vParam)
        {
            // Stack mode means the final day or no multi-day step at all. SetUI passes the
            // negation of this value to SetCategoryPrize, while ResList later passes the reply's
            // multiday_is_stack unchanged.
            var isStack = _multiDay == tour._e_multiday_step.day_final || _multiDay == tour._e_multiday_step.none;


            var startTime = vParam.GetLong("s_time");
            var endTime = vParam.GetLong("e_time");

            short timeZoneMinute = (short)vParam.GetInt("time_zone_minute");

            var titleText = vParam.GetString("title");


            //시간: 마스터 요청에 따른 수정 2025.05.13
            _timeTextBounty.text = _timeText.text = $"{GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(startTime, timeZoneMinute))} ~ {GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(endTime, timeZoneMinute)), timeZoneMinute)}";

            // With no game key the name comes from the variant's title. Otherwise it comes from
            // the tour data of the table info for _gcKey.
            if (_gcKey == -1)
            {
                //게임명
                UIUtil.SetTextWithEllipsis(_nameText, titleText);
            }
            else
            {
                //tableInfo 있으면 표기
                var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);

                //게임명
                UIUtil.SetTextWithEllipsis(_nameText, tableInfo.GetTourDataInfo().name);
            }

            //StackObj
            _multiDayObj.SetActive(_multiDay != tour._e_multiday_step.none);


            // The step name is set even when its object is hidden.
            _multiDayText.text = _multiDay.ConvertString();

            //prize 표기
            SetCategoryPrize(!isStack);

            UIUtil.ExpandLastItem(_layout);
        }
        #endregion

        #region List 데이터 요청
        /// <summary>
        /// List의 Index가 변경될때마다 데이터 새로고침
        /// </summary>
        /// <param name="lastIndex"></param>
        private void OnChangeLastIndex(int lastIndex)
        {
            // Requests the page that starts at the received count once the list shows that index
            // or beyond. A repeated start index is dropped by SendListUpdate.
            if (_recvDataIdx <= lastIndex) SendListUpdate(_recvDataIdx);
        }

        private void ResetScroll()
        {
            // Nothing is sent while the scroll's Data helper is still null.
            if (_scroll.Data == null) return;

            // Clearing the last sent index lets a request from 0 go out again even if page 0 was
            // already requested before.
            _sendDataIdx = -1;

            SendListUpdate(0);
        }
        /// <summary>
        /// 리스트 데이터 요청
        /// </summary>
        /// <param name="startIdx">요청 시작 인덱스</param>
        private void SendListUpdate(int startIdx)
        {
            // Blocks a second request with the same start index while the list keeps reporting
            // indices.
            if (_sendDataIdx == startIdx) return;

            // The first request asks for one page of rows and later requests ask for three pages.
            _sendDataIdx = startIdx;


            // 게임이력
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Game_Result_Detail_TG_REQ(_gcKey, _tourNo, _sendDataIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }
        #endregion


        #region category prize 표시
        void SetCategoryPrize(bool isStack)
        {
            // Bounty pools are shown only for bounty tournaments outside stack mode. For example,
            // a prize pool of 1000 and a bounty of 500 show total 1500, regular 1000 and bounty
            // 500.
            if (_isBounty && !isStack)
            {
                //Prize Pool정보 (STACK아닐경우 STACK정보)
                _totalPrizeText.text = GlobalFunction.DisplayCash(_clubNo, _prizePool + _bountyPrize);

                //Prize Pool정보 (STACK아닐경우 STACK정보)
                _regularPrizeText.text = GlobalFunction.DisplayCash(_clubNo, _prizePool);

                //Bounty Pool
                _bountyPrizeText.text = GlobalFunction.DisplayCash(_clubNo, _bountyPrize);


                _blindsObj.SetActive(false);
                _bountyPrizeObj.SetActive(true);
            }
            else
            {
                _blindsObj.SetActive(true);
                _bountyPrizeObj.SetActive(false);


                // Satellite stages 1 to 4 show the ticket pool built from the target name, ticket
                // count and rest prize, unless the tournament is stopped. Any other stage shows
                // the prize pool as cash. In stack mode the parent of this text is then hidden, so
                // the pool line appears only outside stack mode.
                switch (_satelliteStage)
                {
                    case tour._e_satellite_stage.stage_1:
                    case tour._e_satellite_stage.stage_2:
                    case tour._e_satellite_stage.stage_3:
                    case tour._e_satellite_stage.stage_4:
                        if (!_isStop)
                            _blindsText.text = GlobalFunction.DisplaySatellitePool(_targetName, _clubNo, _prizeCount, _restPrize);
                        else
                            _blindsText.text = GlobalFunction.DisplayCash(_clubNo, _prizePool);        //stop이면 티켓값

                        break;
                    default:
                        _blindsText.text = GlobalFunction.DisplayCash(_clubNo, _prizePool);        //stack이면 나머지상금


                        break;
                }

                //stack이 있다면 pool정보는 blank
                _blindsText.transform.parent.gameObject.SetActive(!isStack);
            }

            //Prize Category
            if (isStack)
            {
                //Bounty는 개행문자 처리 필요
                if (_isBounty)
                    _categoryPrizeText.text = Localization.StringExtension.ParceNewLine(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_stack_bounty"));
                else
                    _categoryPrizeText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_stack");
            }
            else
            {
                // The category label in stack mode is label_stack_bounty, with its newline markers
                // converted, or label_stack. Outside stack mode it is the total-prize label with a
                // regular + bounty breakdown, or label_prize.
                if (_isBounty)
                    _categoryPrizeText.text = $"{LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_total_prize")}\n({LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_regular")} + {LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_bounty")})";
                else
                    _categoryPrizeText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_prize");
            }
        }
            #endregion

        #region 리스트 갱신
        /// <summary>
        /// 리스트 추가
        /// </summary>
        private void ResList(lcs_club.P_Club_Game_Result_Detail_TG_RES res)
        {
            //category prize 표시
            SetCategoryPrize(res.multiday_is_stack);

            // A reply starting at 0 restarts the received count. Later pages add their row counts
            // to it.
            if (res.s_idx == 0) _recvDataIdx = 0;

            _recvDataIdx += res.data_list.Count;

            //갱신해야하는 인덱스
            List<InGameResultTourScroll.ModelData> models = new List<InGameResultTourScroll.ModelData>();
            // Every row carries the panel's union, bounty, satellite and multi-day settings. The
            // bounty flag and multi-day step steer the item's prize text.
            foreach (var data in res.data_list)
            {
                //Item마다 멀티데이 정보 갱신
                models.Add(new InGameResultTourScroll.ModelData() { data = data, clubNo = _clubNo, isUnionGame = _isUnionGame, isBounty = _isBounty, satelliteStage = _satelliteStage, multiDay = _multiDay});
            }

            // 리스트 갱신
            _scroll.SetDisp(res.total_cnt, res.s_idx, models);
        }
        #endregion

        #region Recv Data
        /// <summary>
        /// 패킷 수신 시 동작
        /// </summary>
        /// <param name="pk"></param>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            //게임결과 토너먼트/캐시
            if (pk is lcs_club.P_Club_Game_Result_Detail_TG_RES)
            {
                // Only TG_RES packets are handled here. Other packet types are ignored.
                ResList((lcs_club.P_Club_Game_Result_Detail_TG_RES)pk);
            }
        }
        #endregion
    }

}
