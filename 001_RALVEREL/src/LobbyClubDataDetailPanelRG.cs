/*
 * Shows one ring game's summary and its ranked player list inside the club data detail popup.
 * Start loads the ring-game filter and shows its first option. SendMain asks the server for the
 * game summary and SendListUpdate asks for one slice of the rank list. Both replies come back
 * through ResDataInfo, which sends the game reply to UpdatePanel (text fields) and the rank reply
 * to UpdateModel (scroll rows). Both requests send the date stored by SetDate, so the popup sets
 * it before the panel's Init.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubDataDetailPanelRG : LobbyClubDataDetailPanel
    {
        [SerializeField] private HorizontalLayoutGroup _titleHorizontalLayoutGroup;
        [SerializeField] private Text _dateText;
        [SerializeField] private Text _createNickNameText;
        [SerializeField] private Text _buyInText;
        [SerializeField] private Text _blindText;
        [SerializeField] private Text _blindTitleText;
        [SerializeField] private Text _feeText;
        [SerializeField] private Text _totalPlayerText;
        [SerializeField] private Text _insuranceText;
        [SerializeField] private Text _totalFeeText;

        protected override void Start()
        {
            base.Start();
            _filter = FilterDataHelper.GetFilterInfo(_e_filter_type.ClubData_RG);
            // Index 0 of the ring-game filter list is the initial label, so the list must not be
            // empty.
            _filterText.text = _filter.data[0].ToString();
        }

        public override void SendMain()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_RG_Game_REQ(_clubNo, _tableOptionNo,
                _date);
        }

        /// <summary>
        /// Date sent with both the game and the rank request; it stays null until SetDate is
        /// called.
        /// </summary>
        private string _date;

        public void SetDate(string date)
        {
            _date = date;
        }

        public override void SendListUpdate(int startIdx)
        {
            // A request for the same start index as the previous one is dropped, so repeated
            // scroll callbacks at one position send nothing new.
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            // The first page asks for one page of rows and later requests ask for three pages at
            // once, e.g. with a page count of 10 a request from 0 gets 10 rows and a request from
            // 10 gets 30.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_RG_Rank_REQ(
                _clubNo,
                _tableOptionNo,
                FilterType,
                startIdx,
                startIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3,
                _date);
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            // Reply types other than these two are ignored here.
            switch (pk)
            {
                case lcs_club.P_Club_Data_RG_Game_RES game:
                    UpdatePanel(game);
                    break;
                case lcs_club.P_Club_Data_RG_Rank_RES rank:
                    UpdateModel(rank);
                    break;
            }
        }

        private void UpdatePanel(lcs_club.P_Club_Data_RG_Game_RES res)
        {
            UIUtil.ExpandLastItem(_titleHorizontalLayoutGroup);

            //title
            _gameTitleText.SetText(res.name);
            if (_gameState)
                _gameState.SetDisp((_e_game_state)res.state);

            //date
            if (_dateText)
            {
                // A zero start time leaves the date blank. A zero end time gives an open range
                // such as "start ~". Otherwise both times are shown, and in both cases the
                // time-zone helper is applied only to the last time printed.
                if (res.start_time == 0)
                {
                    _dateText.text = "";
                }
                else if (res.end_time == 0)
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
                // The localized template receives the creator name as argument 0 and the creator
                // user id as argument 1.
                _createNickNameText.text = string.Format(
                    LocalizationService.Instance.GetTextByKey("label_create_by_table"),
                    res.creator_name,
                    res.creator_user_id
                );
            }

            //buy in
            if (_buyInText)
            {
                _buyInText.text = string.Format(
                    "{0} ~ {1}",
                    GlobalFunction.DisplayCash(res.club_no, res.buy_in_min),
                    GlobalFunction.DisplayCash(res.club_no, res.buy_in_max)
                );
            }

            //blind
            if (ModuleGameType.ToGame(_siNo) == _e_game.SixPlusHo)
            {
                _blindTitleText.text = string.Format("{0} ({1})",
                    LocalizationService.Instance.GetTextByKey("label_button_blinds"),
                    LocalizationService.Instance.GetTextByKey("label_ante"));
            }
            else
            {
                _blindTitleText.text = LocalizationService.Instance.GetTextByKey("label_game_data_blinds");
            }

            if (_blindText)
                _blindText.text =
                    GlobalFunction.GetBlind(false, res.club_no, res.sb, res.bb, res.ante, _siNo);
            //fee
            if (_feeText)
                _feeText.text = GlobalFunction.DisplayPercent((ushort)res.fee_bps);
            //total player(참가자)
            if (_totalPlayerText)
                _totalPlayerText.text = GlobalFunction.DisplayNumerical(res.total_player);

            //insurance(인슈어)
            if (_insuranceText)
                _insuranceText.text = GlobalFunction.DisplayWinLoseGame(false, _clubNo, res.insurance);

            //total fee
            if (_totalFeeText)
                _totalFeeText.text = GlobalFunction.DisplayCash(res.club_no, res.total_fee);
        }

        private void UpdateModel(lcs_club.P_Club_Data_RG_Rank_RES pkRank)
        {
            // A reply starting at index 0 restarts the received count, and each later page adds
            // its row count. For example, a reply at s_idx 0 with 10 rows followed by one at s_idx
            // 10 with 30 rows leaves _recvDataIdx at 40.
            if (pkRank.s_idx == 0)
                _recvDataIdx = 0;

            _recvDataIdx += pkRank.data_list.Count;

            var modelDataList = new System.Collections.Generic.List<LobbyClubDataDetailScroll.ModelData>();
            foreach (var rankData in pkRank.data_list)
            {
                // Every row carries the same order field name from the reply plus its own value;
                // clubNo comes from the panel here.
                modelDataList.Add(new LobbyClubDataDetailScroll.ModelData
                {
                    orderField = pkRank.order_field,
                    clubNo = _clubNo,
                    winnings = rankData.winnings,
                    ud = rankData.ud,
                    orderFieldValue = rankData.order_field_value,
                });
            }

            // total_cnt sizes the whole list and s_idx places these rows, so later pages fill
            // slots that were already created.
            _scroll.SetDisp(pkRank.total_cnt, pkRank.s_idx, modelDataList);
        }
    }
}
