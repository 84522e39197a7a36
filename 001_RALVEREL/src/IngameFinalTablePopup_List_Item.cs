/*
 * One row of the final-table list: SetDisp activates the row and, given an entry, shows the rank
 * with its ordinal suffix, avatar and flag, nickname, chip count formatted for the club, stack in
 * big blinds and share of chips in percent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    using Util;

    [DisallowMultipleComponent]
    public sealed class IngameFinalTablePopup_List_Item : MonoBehaviour
    {
        [SerializeField] private Text _rank_text = null;
        [SerializeField] private UIAvatar _avatarUi = null;
        [SerializeField] private Text _nickname_text = null;
        [SerializeField] private Text _chips_text = null;
        [SerializeField] private Text _bb_text = null;
        [SerializeField] private Text _percent_text = null;

        public void SetDisp(int club_no_, gcs.P_MTT_Final_Table_Entry data_)
        {
            // The row is activated before the null check, so a null entry leaves a visible row
            // with its previous texts.
            gameObject.SetActive(true);
            if (data_ == null)
            {
                return;
            }

            _rank_text.text = string.Format("{0}{1}", data_.rank, GlobalFunction.GetRankOrdinalTailName(data_.rank));

            // Avatar and flag are only updated when the UIAvatar reference is assigned; the texts
            // are filled either way.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(data_.user_nickname, data_.user_img, data_.user_membership);
                _avatarUi.SetFlag(data_.country_code);
            }

            _nickname_text.text = data_.user_nickname;

            _chips_text.text = GlobalFunction.DisplayGameChip(true, club_no_, data_.chip);
            _bb_text.text = string.Format("{0}BB", GlobalFunction.DisplayNumerical(data_.bbs));
            _percent_text.text = string.Format("{0}%", data_.chip_percent);
        }
    }
}
