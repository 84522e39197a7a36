/*
 * Draws a member-side credit record row: only the manager's avatar, the record time in the model's
 * time zone, and the amount shown under the opposite trade type. The arrows follow the unflipped
 * type, in the same way as the manager row.
 */
using System;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
public class LobbyClubUnionGrantCreditRecodeMemberItem : LobbyClubUnionGrantCreditRecodeScroll.Item
{

    [SerializeField] private UIAvatar _avatarUnionUi = null;
    [SerializeField] private Text _unionMemberRecordDateText = null;
    [SerializeField] private Text _unionMemberRecordChipsText = null;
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

        // Same choice as the manager row: user_img, then user_img_prev, then "avata_02".
        string imgName = "avata_02";

        if (!string.IsNullOrEmpty(item.manager.user_img))
        {
            imgName = item.manager.user_img;
        }
        else if (!string.IsNullOrEmpty(item.manager.user_img_prev))
        {
            imgName = item.manager.user_img_prev;
        }

        if (_avatarUnionUi.IsAssigned())
        {
            _avatarUnionUi.SetAvatar(item.manager.user_name, imgName, item.manager.user_membership);
            _avatarUnionUi.SetFlag(item.manager.country_code);
            _avatarUnionUi.SetId(item.manager.user_id);
        }


        if (_unionMemberRecordDateText)
        {
            DateTime dt = GlobalTimeManager.ConvertSVToTimezoneTime(item.date, timeZone, true);
            _unionMemberRecordDateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(dt), timeZone);
        }

        if (_unionMemberRecordChipsText)
        {
            // The type is flipped for display: send_out shows as claim_back and any other type
            // shows as send_out.
            _unionMemberRecordChipsText.text = GlobalFunction.DisplayTradeCash(clubNo, club._e_trade.send_out == item.trade_ty ? club._e_trade.claim_back : club._e_trade.send_out, item.change_balance);
        }

        // Arrows use the stored type, not the flipped one: right for send_out, left otherwise.
        _rightArrow.SetActive(item.trade_ty == club._e_trade.send_out);
        _leftArrow.SetActive(!(item.trade_ty == club._e_trade.send_out));
    }
}

}
