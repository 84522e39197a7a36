/*
 * Draws one row of the club data detail list: the player's avatar, flag and id, their winnings,
 * and a second value whose format depends on the field the list is sorted by. A null model blanks
 * all three widgets, so a recycled row never keeps another player's data.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyClubDataDetailItem : LobbyClubDataDetailScroll.Item
    {
        [SerializeField]
        private UIAvatar _avatarUi;
        [SerializeField]
        private Text _winningsText;
        [SerializeField]
        private Text _sortDataText;

        public override void SetDisp(LobbyClubDataDetailScroll.ModelData model)
        {
            if (model == null)
            {
                _avatarUi.Clear();
                _winningsText.text = string.Empty;
                _sortDataText.text = string.Empty;
                return;
            }

            // The first non-empty value wins: the current image, then the previous image, then
            // this default name. For example, an empty user_img with "b" in user_img_prev gives
            // "b".
            string strImg = "avata_02";
            if (false == string.IsNullOrEmpty(model.ud.user_img))
            {
                strImg = model.ud.user_img;
            }
            else if (false == string.IsNullOrEmpty(model.ud.user_img_prev))
            {
                strImg = model.ud.user_img_prev;
            }

            // Avatar, flag and id are set only when the avatar widget passes IsAssigned. The text
            // widgets below use Unity's object truth test instead.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(model.ud.nickname, strImg, model.ud.user_membership);
                _avatarUi.SetFlag(model.ud.country_code);
                _avatarUi.SetId(model.ud.user_id);
            }

            if (_winningsText)
            {
                _winningsText.text = GlobalFunction.DisplayWinLoseGame(false, model.clubNo, model.winnings);
            }

            string strOrderField = string.Empty;

            // fee, buyin and reentry are shown as cash, insurance in win/lose form and hands as a
            // plain number. Any other field leaves the sort text empty.
            switch (model.orderField)
            {
                case "fee": case "buyin": case "reentry":
                    strOrderField = GlobalFunction.DisplayCash(model.clubNo, model.orderFieldValue);
                    break;
                case "prize":
                    // When the row has an auto-register tournament name, the localized entry label
                    // is shown with that name on a new line, in place of the prize amount.
                    if (string.IsNullOrWhiteSpace(model.autoRegisterTourName))
                    {
                        strOrderField = GlobalFunction.DisplayCash(model.clubNo, model.orderFieldValue);
                    }
                    else
                    {
                        strOrderField = string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_entry_to"),
                            $"\n{model.autoRegisterTourName}");
                    }
                    break;
                case "insurance":
                    strOrderField = GlobalFunction.DisplayWinLoseGame(false, model.clubNo, model.orderFieldValue);
                    break;
                case "hands":
                    strOrderField = GlobalFunction.DisplayNumerical(model.orderFieldValue);
                    break;
            }

            if (_sortDataText)
            {
                _sortDataText.text = strOrderField;
            }
        }
    }
}
