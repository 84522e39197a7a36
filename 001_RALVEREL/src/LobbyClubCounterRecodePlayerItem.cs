/*
 * Fills one row of the player trade record list with only the manager side of a trade: avatar,
 * flag, grade, name and club ID. The row also shows the trade date, the signed amount and a
 * direction arrow. No state is kept in fields; SetDisp passes the trade data, club number and time
 * zone offset straight to the two helpers. A null model returns at once and leaves the row as it
 * was.
 */
namespace RALVEREL
{
    using UI;
    using RALVEREL.club;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;

    public class LobbyClubCounterRecodePlayerItem : LobbyClubCounterRecodeScroll.Item
    {
        [SerializeField] UIAvatar _avatarUi;
        [SerializeField] Text _leftNicknameText;
        [SerializeField] Text _leftIDText;

        [SerializeField] Text _recordDateText;
        [SerializeField] Text _recordChipsText;

        [SerializeField] private GameObject _redGo;
        [SerializeField] private GameObject _greenGo;

        public override void SetDisp(LobbyClubCounterRecodeScroll.ModelData modelData)
        {
            if (modelData == null)
                return;

            SetLeftPlayer(modelData.data);
            SetDataInfo(modelData.data, modelData.clubNo, modelData.timeZoneMinute);
        }

        private void SetLeftPlayer(lcs._s_club_trade_data tradeData)
        {
            // The image falls back from the current image to the previous one, then to "avata_02"
            // when both are empty.
            string user_img = "avata_02";
            if (!string.IsNullOrEmpty(tradeData.manager.user_img))
            {
                user_img = tradeData.manager.user_img;
            }
            else if (!string.IsNullOrEmpty(tradeData.manager.user_img_prev))
            {
                user_img = tradeData.manager.user_img_prev;
            }

            // Optional UI parts are checked before use, so a missing piece does not stop the rest
            // from filling.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(tradeData.manager.user_name, user_img, tradeData.manager.user_membership);
                _avatarUi.SetFlag(tradeData.manager.country_code);
                _avatarUi.SetGrade(tradeData.manager.role);
            }

            if (_leftNicknameText)
            {
                _leftNicknameText.text = tradeData.manager.user_name;
            }

            if (_leftIDText)
            {
                _leftIDText.text = GlobalFunction.GetClubIDString(tradeData.manager.user_id);
            }
        }

        private void SetDataInfo(lcs._s_club_trade_data tradeData, int clubNo, short time_zone_minute_)
        {
            if (_recordDateText)
            {
                // The server date is converted by the offset in minutes, formatted, and then given
                // the same offset again for the time zone suffix.
                _recordDateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(tradeData.date, time_zone_minute_)), time_zone_minute_);
            }

            // isSend picks the arrow direction. isRed, set when plus_or_minus equals 2, picks its
            // colour.
            bool isSend = tradeData.trade_ty == _e_trade.send_out;
            bool isRed = tradeData.plus_or_minus == 2;

            if (_recordChipsText)
            {
                _recordChipsText.text = GlobalFunction.DisplayTradeCash_TypeSendOutPlus(clubNo, tradeData.plus_or_minus, tradeData.change_balance);
            }

            SetArrowUI(isRed, isSend);
        }

        private void SetArrowUI(bool isRed, bool isSend)
        {
            // The red arrow's parent is mirrored on x for any trade type except send out, and only
            // one of the red and green arrows stays active.
            _redGo.transform.parent.localScale = isSend ? Vector3.one : new Vector3(-1, 1, 1);
            _redGo.SetActive(isRed);
            _greenGo.SetActive(!isRed);
        }
    }
}
