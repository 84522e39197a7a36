/*
 * TG data detail panel. SendMain asks the socket sender for the game summary, and SendListUpdate
 * asks for pages of the ranking sorted by FilterType. ResDataInfo sends the game response to
 * UpdatePanel, which fills the header texts. It sends the rank response to UpdateModel, which
 * turns the rows into scroll models and tracks how many have arrived. Responses of any other type
 * are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public class LobbyClubDataDetailPanelMG : LobbyClubDataDetailPanel
    {
        [SerializeField]
        protected Text _dateText;
        [SerializeField]
        protected Text _createNickNameText;
        [SerializeField]
        protected Text _buyInText;
        [SerializeField]
        protected Text _feeText;
        [SerializeField]
        protected Text _gtdPrizeText;
        [SerializeField]
        protected Text _totalBuyInText;
        [SerializeField]
        protected Text _gameBuyInText;
        [SerializeField]
        protected Text _reEntryText;
        [SerializeField]
        protected Text _entriesText;
        [SerializeField]
        protected Text _totalFeeText;
        [SerializeField]
        protected Text _overlayText;

        protected override void Start()
        {
            // The base hooks must be in place before the filter is loaded. Until the user picks a
            // filter, the label shows entry 0, which matches the base's starting selection.
            base.Start();

            _filter = FilterDataHelper.GetFilterInfo(_e_filter_type.ClubData_TG);
            _filterText.text = _filter.data[0].ToString();
        }

        public override void SendMain()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_TG_Game_REQ(_clubNo, _tableOptionNo);
        }

        public override void SendListUpdate(int startIdx)
        {
            // The scroll can report the same last index more than once, and this check sends only
            // one request per start index.
            if (_sendDataIdx == startIdx)
            {
                return;
            }
            _sendDataIdx = startIdx;
            // The first page asks for one page of rows and later pages for three. With a page
            // count of 10, that means 10 rows from 0, then 30 rows from 10.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_TG_Rank_REQ(_clubNo, _tableOptionNo, FilterType, startIdx, startIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is lcs_club.P_Club_Data_TG_Game_RES resClubDataTGGame)
            {
                UpdatePanel(resClubDataTGGame);
                return;
            }

            if (pk is lcs_club.P_Club_Data_TG_Rank_RES resClubDataTGRank)
            {
                UpdateModel(resClubDataTGRank);
                return;
            }
        }

        private void UpdatePanel(lcs_club.P_Club_Data_TG_Game_RES res)
        {
            // Each text below is written only when its widget is assigned.
            _gameTitleText.SetText(res.name);

            if (_gameState)
            {
                _gameState.SetDisp((_e_game_state)res.state);
            }

            if (_dateText)
            {
                // An end time of 0 means the game has not ended, so the range is left open as
                // "start ~". The UTC suffix goes only after the last time shown.
                if (res.end_time == 0)
                {
                    _dateText.text = $"{GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(res.start_time, res.time_zone_minute)).AddString_TimeZoneUTCIf(res.time_zone_minute)} ~";
                }
                else
                {
                    _dateText.text = $"{GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(res.start_time, res.time_zone_minute))} ~ {GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(res.end_time, res.time_zone_minute)).AddString_TimeZoneUTCIf(res.time_zone_minute)}";
                }
            }

            if (_createNickNameText)
            {
                _createNickNameText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_create_by_table"), res.creator_name, res.creator_user_id);
            }

            if (_buyInText)
            {
                // A buy-in of zero or less shows the freeroll label instead of an amount.
                if (res.buy_in <= 0)
                {
                    _buyInText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_freeroll"));
                }
                else
                {
                    _buyInText.text = GlobalFunction.DisplayCash(res.club_no, res.buy_in);
                }
            }

            if (_feeText)
            {
                _feeText.text = GlobalFunction.DisplayCash(res.club_no, res.fee);
            }

            if (_gtdPrizeText)
            {
                _gtdPrizeText.text = GlobalFunction.DisplayCash(res.club_no, res.guaranteed);
            }

            if (_totalBuyInText)
            {
                // The total counts re-entries, so 1000 of buy-in plus 200 of re-entry shows 1200.
                // The two parts also get their own texts below.
                _totalBuyInText.text = GlobalFunction.DisplayCash(res.club_no, res.total_buy_in + res.total_re_entry);
            }

            if (_gameBuyInText)
            {
                _gameBuyInText.text = GlobalFunction.DisplayCash(res.club_no, res.total_buy_in);
            }

            if (_reEntryText)
            {
                _reEntryText.text = GlobalFunction.DisplayCash(res.club_no, res.total_re_entry);
            }

            if (_entriesText)
            {
                _entriesText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_autostart_players"),
                    GlobalFunction.DisplayNumerical(res.entries));
            }

            if (_totalFeeText)
            {
                _totalFeeText.text = GlobalFunction.DisplayCash(res.club_no, res.total_fee);
            }

            if (_overlayText)
            {
                _overlayText.text = GlobalFunction.DisplayCash(res.club_no, res.overlay);
            }
        }

        private void UpdateModel(lcs_club.P_Club_Data_TG_Rank_RES pkRank)
        {
            // A response starting at 0 is a fresh list, so the count restarts. Example: 10 rows
            // from 0 makes it 10, then 30 rows from 10 makes it 40.
            if (pkRank.s_idx == 0)
            {
                _recvDataIdx = 0;
            }
            _recvDataIdx += pkRank.data_list.Count;

            var datas = new List<LobbyClubDataDetailScroll.ModelData>();
            foreach (var data in pkRank.data_list)
            {
                // Every row copies the response's sort field and club number, so each item can
                // format its value without outside state.
                datas.Add(new LobbyClubDataDetailScroll.ModelData()
                {
                    orderField = pkRank.order_field,
                    clubNo = pkRank.club_no,
                    winnings = data.winnings,
                    ud = data.ud,
                    orderFieldValue = data.order_field_value,
                    autoRegisterTourName = data.auto_register_tour_name,
                });
            }

            // The total count and start index tell the scroll where these rows belong in the full
            // list.
            _scroll.SetDisp(pkRank.total_cnt, pkRank.s_idx, datas);
        }
    }
}
