/*
 * Draws one credit record row: the manager's avatar on the left, the member's on the right, the
 * time shifted to the model's time zone, the amount for the trade type, and an arrow set by that
 * type.
 */
using System;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
public class LobbyClubUnionGrantCreditRecodeItem : LobbyClubUnionGrantCreditRecodeScroll.Item
{

    [SerializeField] private UIAvatar _avatarLeftUi = null;
    [SerializeField] private UIAvatar _avatarRightUi = null;
    [SerializeField] private Text _recordDateText = null;
    [SerializeField] private Text _recordChipsText = null;
    [SerializeField] private GameObject _rightArrow = null;
    [SerializeField] private GameObject _leftArrow = null;

    public override void SetDisp(LobbyClubUnionGrantCreditRecodeScroll.ModelData modelData)
    {
        if (modelData == null)
        {
            return;
        }

        var clubNo = modelData.clubNo;
        var item = modelData.data;
        var timeZone = modelData.timeZoneMinute;

        // Image choice: user_img, then user_img_prev, then "avata_02" when both are empty.
        string imgName = "avata_02";

        if (!string.IsNullOrEmpty(item.manager.user_img))
        {
            imgName = item.manager.user_img;
        }
        else if (!string.IsNullOrEmpty(item.manager.user_img_prev))
        {
            imgName = item.manager.user_img_prev;
        }

        if (_avatarLeftUi.IsAssigned())
        {
            _avatarLeftUi.SetAvatar(item.manager.user_name, imgName, item.manager.user_membership);
            _avatarLeftUi.SetFlag(item.manager.country_code);
            _avatarLeftUi.SetId(item.manager.user_id);
        }

        // Resets to the default so the member does not get the manager's image.
        imgName = "avata_02";

        if (!string.IsNullOrEmpty(item.member_user_img))
        {
            imgName = item.member_user_img;
        }
        else if (!string.IsNullOrEmpty(item.member_user_img_prev))
        {
            imgName = item.member_user_img_prev;
        }

        if (_avatarRightUi.IsAssigned())
        {
            _avatarRightUi.SetAvatar(item.member_user_name, imgName, item.member_user_membership);
            _avatarRightUi.SetFlag(item.member_country_code);
            _avatarRightUi.SetId(item.member_user_id);
        }

      
        if (_recordDateText)
        {
            // The server time is converted with timeZoneMinute, and the same offset is passed when
            // the time-zone text is added.
            DateTime dt = GlobalTimeManager.ConvertSVToTimezoneTime(item.date, timeZone, true);
            _recordDateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(dt), timeZone);
        }

        if (_recordChipsText)
        {
            // The row's own trade type is passed unchanged, unlike the member row.
            _recordChipsText.text = GlobalFunction.DisplayTradeCash(clubNo, item.trade_ty, item.change_balance);
        }

        // The right arrow shows only for send_out; claim-back and any other type show the left
        // arrow.
        _rightArrow.SetActive(club._e_trade.send_out == item.trade_ty);
        _leftArrow.SetActive(!(club._e_trade.send_out == item.trade_ty));
    }
}

}
