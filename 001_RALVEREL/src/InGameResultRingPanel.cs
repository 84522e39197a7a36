/*
 * Shows the detailed result of one ring game. The top part holds the game name, the time range and
 * the blinds, and below it is a paged list of result rows fetched from the server. Init reads the
 * game key, union flag and option number from the variant and fills the header. Enter then
 * requests the first page. The scroll view reports each new highest item index it displays through
 * onChangeLastIndex, and once that index reaches the number of rows received so far, the next page
 * is requested from that count. Replies arrive in ResDataInfo, are wrapped as row models and
 * passed to the scroll view, which resizes to the server's total.
 */
using System.Collections.Generic;
using UnityEngine;
namespace RALVEREL
{
    /// <summary>
    /// 게임결과 상세 ring 패널
    /// </summary>
    public class InGameResultRingPanel : BasePanel
    {
        /// <summary>
        /// 게임명
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _nameText;
        /// <summary>
        /// 게임 실행 시간
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _timeText;
        /// <summary>
        /// 블라인드 Title확장용
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _blindsMainText;
        /// <summary>
        /// 블라인드 값
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _blindsText;

        /// <summary>
        /// 게임 코드키
        /// </summary>
        private long _gcKey;
        /// <summary>
        /// 게임 옵션
        /// </summary>
        private int _gameOptionNo;

        /// <summary>
        /// ListView 컴포넌트
        /// </summary>
        [SerializeField] protected InGameResultRingScroll _scroll;

        /// <summary>
        /// True only when the variant's is_union_game equals 1. It is copied into every row model
        /// built in ResList.
        /// </summary>
        private bool _isUnionGame;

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

            // A value of -1 makes SetUI take the name and blinds from the variant itself instead
            // of looking up table info by this key.
            _gcKey = vParam.GetLong("gc_key");

            _isUnionGame = 1 == vParam.GetInt("is_union_game");

            _gameOptionNo = vParam.GetInt("game_option_no");

            // SetUI runs after the fields are set because it branches on _gcKey and reads _clubNo.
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
            var startTime = vParam.GetLong("s_time");
            var endTime = vParam.GetLong("e_time");
            var sb = vParam.GetInt("sb");
            var bb = vParam.GetLong("bb");
            var ante = vParam.GetInt("ante");
            // The game type decides the blinds label and the colour of the game name in both
            // branches below.
            var siNo = (_e_si_no)vParam.GetObject("si_no");

            // Both start and end times are shifted by this many minutes. Only the end string gets
            // the time-zone suffix through AddString_TimeZoneUTCIf.
            short timeZoneMinute = (short)vParam.GetInt("time_zone_minute");
            var titleText = vParam.GetString("title");


            //시간 표기: 마스터 수정에 따라 timzoneTime을 표기
            _timeText.text = string.Format("{0} ~ {1}", GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(startTime, timeZoneMinute)), GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(endTime, timeZoneMinute)), timeZoneMinute));
            // SHO_RING games use the label_button_blinds key. Every other game type uses
            // label_hand_history_blind.
            _blindsMainText.text = siNo == _e_si_no.SHO_RING ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_button_blinds") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_hand_history_blind");

            // With no game key, the title, sb, bb and ante come from the variant. Otherwise the
            // name, game type and blinds come from the table info for _gcKey, and only the colour
            // still follows the variant's si_no.
            if (_gcKey == -1)
            {
                //게임명
                _nameText.text = string.Format("<color={0}>{1}</color> - {2}", Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(siNo, true).COMMON_TEXT, siNo.ToGameString_Filter(), titleText);

                _blindsText.text = GlobalFunction.GetBlind(false, _clubNo, sb, bb, ante, siNo);
            }
            else
            {
                //tableInfo 있으면 표기
                var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);

                //게임명
                _nameText.text = string.Format("<color={0}>{1}</color> - {2}", Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(siNo, true).COMMON_TEXT, tableInfo.GetSINo().ToGameString_Short(), tableInfo.GetName());

                //블라인드 
                _blindsText.text = GlobalFunction.GetBlind(false, _clubNo, tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo());
            }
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
            // or beyond. For example, with 20 rows received and item 20 displayed, a request from
            // 20 is sent. A repeated report for the same start is dropped by SendListUpdate.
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
            // Blocks a second request with the same start index, so repeated index reports send
            // only one packet per page.
            if (_sendDataIdx == startIdx) return;

            // The first request asks for one page of rows and later requests ask for three pages,
            // using the scroll's page size.
            _sendDataIdx = startIdx;

            // 게임이력
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Game_Result_Detail_RG_REQ(_gcKey, _gameOptionNo, _sendDataIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }
        #endregion

        #region 리스트 갱신
        /// <summary>
        /// 리스트 추가
        /// </summary>
        private void ResList(lcs_club.P_Club_Game_Result_Detail_RG_RES res)
        {
            // A reply that starts at 0 restarts the received count. Otherwise counts add up, so
            // pages of 10 and then 30 rows give 40.
            if (res.s_idx == 0) _recvDataIdx = 0;

            _recvDataIdx += res.data_list.Count;

            //갱신해야하는 인덱스
            List<InGameResultRingScroll.ModelData> models = new List<InGameResultRingScroll.ModelData>();
            foreach (var data in res.data_list)
            {
                // Each row carries the club number and union flag along with the server data.
                models.Add(new InGameResultRingScroll.ModelData() { data = data, clubNo = _clubNo, isUnionGame = _isUnionGame });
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
            //게임결과 나이트/링
            if (pk is lcs_club.P_Club_Game_Result_Detail_RG_RES)
            {
                // Only RG_RES packets are handled here. Other packet types are ignored.
                ResList((lcs_club.P_Club_Game_Result_Detail_RG_RES)pk);
            }
        }
        #endregion
    }

}
