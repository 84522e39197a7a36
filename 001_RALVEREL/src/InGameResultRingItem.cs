/*
 * Fills one row of the ring game result list with a player's avatar and flag, nickname, ID, total
 * buy-in and winnings, formatted as non-tournament chips, plus a club name row shown only for
 * union games.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class InGameResultRingItem : MonoBehaviour
    {
        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private Text _nicknameText;
        [SerializeField] private Text _userIDText;
        [SerializeField] private Text _clubNameText;
        [SerializeField] private Text _totalBuyinText;
        [SerializeField] private Text _winMoneyText;

        public void SetDisp(InGameResultRingScroll.ModelData modelData)
        {
            // A missing model or player record leaves the row unchanged.
            if (modelData == null || modelData.data == null)
            {
                return;
            }

            var data = modelData.data;
            var club_no = modelData.clubNo;
            var isUnionGame = modelData.isUnionGame;
            
            // The avatar is skipped when it is unassigned.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(data.ud.nickname, data.ud.user_img, data.ud.user_membership);
                _avatarUi.SetFlag(data.ud.country_code);
            }

            _nicknameText.text = data.ud.nickname;
            _userIDText.text = GlobalFunction.GetClubIDString(data.ud.user_id);
            _totalBuyinText.text = GlobalFunction.DisplayGameChip(false, club_no, data.buyin_total);
            _winMoneyText.text = GlobalFunction.DisplayWinLoseGame(false, club_no, data.winnings);

            // The club name's parent is toggled so the whole club row hides outside union games;
            // its text is filled only when it is shown.
            _clubNameText.transform.parent.gameObject.SetActive(isUnionGame);

            if (isUnionGame)
            {
                UIUtil.SetTextWithEllipsis_NoBestFit(_clubNameText, data.club_name, "...");
            }
        }
    }
}
