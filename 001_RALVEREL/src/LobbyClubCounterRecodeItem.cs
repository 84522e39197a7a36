/*
 * Fills one row of the trade record list with a single trade between two people. The manager is
 * drawn on the left and the member on the right, each with avatar, flag, grade, name and club ID.
 * The row also shows the trade date, the chip type icon, the signed amount and a coloured arrow.
 * SetDisp stores the club number and trade data in fields, and the three helpers then read those
 * fields in turn, so the stores must come first. A null model only resets the left avatar and
 * leaves everything else as it was.
 */
namespace RALVEREL
{
    using RALVEREL.club;
    using Localization;
    using UI;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;

    public class LobbyClubCounterRecodeItem : LobbyClubCounterRecodeScroll.Item
    {
        [SerializeField] UIAvatar _avatarLeftUi;
        [SerializeField] Text _leftNicknameText;
        [SerializeField] Text _leftIDText;

        [SerializeField] UIAvatar _avatarRightUi;
        [SerializeField] Text _rightNicknameText;
        [SerializeField] Text _rightIDText;

        [SerializeField] Text _recordDateText;
        [SerializeField] Text _recordChipsText;
        [SerializeField] private Image _chipTypeImage;

        [SerializeField] private GameObject _redGo;
        [SerializeField] private GameObject _greenGo;

        private int _clubNo;
        private lcs._s_club_trade_data _tradeData;

        public override void SetDisp(LobbyClubCounterRecodeScroll.ModelData modelData)
        {
            if (modelData == null)
            {
                _avatarLeftUi.InitDisp();
                return;
            }

            _clubNo = modelData.clubNo;
            _tradeData = modelData.data;

            SetLeftPlayer();
            SetRightPlayer();
            SetDataInfo(modelData.timeZoneMinute);
        }

        private void SetLeftPlayer()
        {
            // The image falls back from the current image to the previous one, then to "avata_02"
            // when both are empty.
            string user_img = "avata_02";
            if (!string.IsNullOrEmpty(_tradeData.manager.user_img))
            {
                user_img = _tradeData.manager.user_img;
            }
            else if (!string.IsNullOrEmpty(_tradeData.manager.user_img_prev))
            {
                user_img = _tradeData.manager.user_img_prev;
            }

            // Each optional UI part is checked before use, so a prefab lacking one piece still
            // fills the rest.
            if (_avatarLeftUi.IsAssigned())
            {
                _avatarLeftUi.SetAvatar(_tradeData.manager.user_name, user_img, _tradeData.manager.user_membership);
                _avatarLeftUi.SetFlag(_tradeData.manager.country_code);
                _avatarLeftUi.SetGrade(_tradeData.manager.role);
            }

            if (_leftNicknameText)
            {
                _leftNicknameText.text = _tradeData.manager.user_name;
            }

            if (_leftIDText)
            {
                _leftIDText.text = GlobalFunction.GetClubIDString(_tradeData.manager.user_id);
            }
        }

        private void SetRightPlayer()
        {
            // This uses the same image fallback as the left side, applied to the member instead of
            // the manager.
            string user_img = "avata_02";
            if (!string.IsNullOrEmpty(_tradeData.member.user_img))
            {
                user_img = _tradeData.member.user_img;
            }
            else if (!string.IsNullOrEmpty(_tradeData.member.user_img_prev))
            {
                user_img = _tradeData.member.user_img_prev;
            }

            if (_avatarRightUi.IsAssigned())
            {
                _avatarRightUi.SetAvatar(_tradeData.member.user_name, user_img, _tradeData.member.user_membership);
                _avatarRightUi.SetFlag(_tradeData.member.country_code);
                _avatarRightUi.SetGrade(_tradeData.member.role);
            }

            if (_rightNicknameText)
            {
                _rightNicknameText.text = _tradeData.member.user_name;
            }

            if (_rightIDText)
            {
                _rightIDText.text = GlobalFunction.GetClubIDString(_tradeData.member.user_id);
            }
        }

        private void SetDataInfo(short time_zone_minute_)
        {
            if (_recordDateText.IsAssigned())
            {
                // The server date is converted by the offset in minutes and formatted.
                // AddString_TimeZoneUTCIf is then given the same offset.
                _recordDateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(_tradeData.date, time_zone_minute_)), time_zone_minute_);
            }

            if (_chipTypeImage)
            {
                // is_agent_balance selects the club chip icon; otherwise the player chip icon is
                // used.
                _chipTypeImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", _tradeData.is_agent_balance ? "ggi_Chip_Club" : "ggi_Chip_player");
            }

            // The direction comes from the trade type and the colour from plus_or_minus. The two
            // are set independently, so a send out can show either colour.
            bool isSend = _tradeData.trade_ty == _e_trade.send_out;
            bool isRed = _tradeData.plus_or_minus == 2;

            if (_recordChipsText)
            {
                // The amount text is built from the club number, the plus_or_minus code and
                // change_balance together.
                _recordChipsText.text = GlobalFunction.DisplayTradeCash_TypeSendOutPlus(_clubNo, _tradeData.plus_or_minus, _tradeData.change_balance);
            }

            SetArrowUI(isRed, isSend);
        }

        private void SetArrowUI(bool isRed, bool isSend)
        {
            // Scaling x by -1 mirrors the red arrow's parent for every trade type except send out.
            _redGo.transform.parent.localScale = isSend ? Vector3.one : new Vector3(-1, 1, 1);
            // Exactly one of the red and green arrows ends up active.
            _redGo.SetActive(isRed);
            _greenGo.SetActive(!isRed);
        }
    }
}
