/*
 * Shows one game's summary and its ranked player list for the sng tour type in the club data
 * detail popup. It follows the same flow as the ring panel. SendMain requests the summary with the
 * TG game packet and SendListUpdate requests a slice of ranks with the TG rank packet. ResDataInfo
 * then routes the two replies to UpdatePanel and UpdateModel. No date is sent, and the summary
 * shows buy-in, fee, total buy-in and entries in place of blinds and insurance.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubDataDetailPanelSG : LobbyClubDataDetailPanel
    {
        [SerializeField] protected Text _dateText;
        [SerializeField] protected Text _createNickNameText;
        [SerializeField] protected Text _buyInText;
        [SerializeField] protected Text _feeText;
        [SerializeField] protected Text _entriesText;
        [SerializeField] protected Text _totalBuyInText;
        [SerializeField] protected Text _totalFeeText;

        protected override void Start()
        {
            base.Start();
            _filter = FilterDataHelper.GetFilterInfo(_e_filter_type.ClubData_SG);
            // Index 0 of this filter list is the initial label, so the list must not be empty.
            _filterText.text = _filter.data[0].ToString();
        }

        public override void SendMain()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_TG_Game_REQ(_clubNo, _tableOptionNo);
        }

        public override void SendListUpdate(int startIdx)
        {
            // A repeat of the previous start index sends nothing.
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            // The first page asks for one page count of rows and later pages ask for three times
            // that, e.g. 10 then 30.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_TG_Rank_REQ(_clubNo, _tableOptionNo,
                FilterType, startIdx, startIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            switch (pk)
            {
                // Replies of any other type fall through untouched.
                case lcs_club.P_Club_Data_TG_Game_RES game:
                    UpdatePanel(game);
                    break;
                case lcs_club.P_Club_Data_TG_Rank_RES rank:
                    UpdateModel(rank);
                    break;
            }
        }

        private void UpdatePanel(lcs_club.P_Club_Data_TG_Game_RES res)
        {
            //title
            _gameTitleText.SetText(res.name);
            if (_gameState)
                _gameState.SetDisp((_e_game_state)res.state);

            //date
            if (_dateText)
            {
                // A zero start time is not handled separately here: only a zero end time decides
                // between the open range "start ~" and a full "start ~ end" range.
                if (res.end_time == 0)
                {
                    _dateText.text = string.Format("{0} ~",
                        GlobalTimeManager.AddString_TimeZoneUTCIf(
                            GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(
                                GlobalTimeManager.ConvertSVToTimezoneTime(
                                    res.start_time, res.time_zone_minute)),
                            res.time_zone_minute));
                }
                else
                {
                    _dateText.text = string.Format("{0} ~ {1}",
                        GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(
                            GlobalTimeManager.ConvertSVToTimezoneTime(
                                res.start_time, res.time_zone_minute)),
                        GlobalTimeManager.AddString_TimeZoneUTCIf(
                            GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(
                                GlobalTimeManager.ConvertSVToTimezoneTime(
                                    res.end_time, res.time_zone_minute)),
                            res.time_zone_minute));
                }
            }

            //create_NickName
            if (_createNickNameText)
            {
                _createNickNameText.text = string.Format(
                    LocalizationService.Instance.GetTextByKey("label_create_by_table"),
                    res.creator_name,
                    res.creator_user_id
                );
            }

            //buy in
            if (_buyInText)
            {
                // A buy-in of zero or less shows the localized freeroll label instead of an
                // amount.
                if (res.buy_in <= 0)
                {
                    _buyInText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_freeroll"));
                }
                else
                {
                    _buyInText.text = GlobalFunction.DisplayCash(res.club_no, res.buy_in);
                }
            }

            //fee
            if (_feeText)
                _feeText.text = GlobalFunction.DisplayCash(res.club_no, res.fee);

            //total buy_in
            if (_totalBuyInText)
            {
                // Re-entries are counted into the total, e.g. 500 in buy-ins plus 200 in
                // re-entries shows 700.
                _totalBuyInText.text = GlobalFunction.DisplayCash(res.club_no,
                    res.total_buy_in + res.total_re_entry);
            }

            //entries
            if (_entriesText)
            {
                // The entry count is placed into the localized players template as argument 0.
                _entriesText.text = string.Format(
                    LocalizationService.Instance.GetTextByKey("label_autostart_players"),
                    GlobalFunction.DisplayNumerical(res.entries));
            }

            //total fee
            if (_totalFeeText)
                _totalFeeText.text = GlobalFunction.DisplayCash(res.club_no, res.total_fee);
        }

        private void UpdateModel(lcs_club.P_Club_Data_TG_Rank_RES pkRank)
        {
            // A reply at index 0 restarts the received count; later replies add their row counts
            // to it.
            if (pkRank.s_idx == 0)
                _recvDataIdx = 0;

            _recvDataIdx += pkRank.data_list.Count;

            var modelDataList = new System.Collections.Generic.List<LobbyClubDataDetailScroll.ModelData>();
            foreach (var rankData in pkRank.data_list)
            {
                modelDataList.Add(new LobbyClubDataDetailScroll.ModelData
                {
                    orderField = pkRank.order_field,
                    clubNo = pkRank.club_no,
                    winnings = rankData.winnings,
                    ud = rankData.ud,
                    orderFieldValue = rankData.order_field_value,
                });
            }

            // total_cnt sizes the list and s_idx positions these rows within it.
            _scroll.SetDisp(pkRank.total_cnt, pkRank.s_idx, modelDataList);
        }
    }
}
