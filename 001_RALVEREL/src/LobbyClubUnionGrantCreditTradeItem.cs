/*
 * Draws one row of the union credit list: the club master's avatar, flag, nickname and ID, the
 * club balance and name, and a selection toggle. SetDisp binds a ModelData or clears the row for
 * null. Toggle changes are written to the bound ModelData.isSelect and reported through its
 * onChangeSelect with the club number, so the choice survives row recycling and reaches the
 * panel's selection list.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;


namespace RALVEREL
{
    public class LobbyClubUnionGrantCreditTradeItem : MonoBehaviour
    {
        [SerializeField] private ClubMemberBasic _clubMemberBasic;
        [SerializeField] private Toggle _toggle;
        
        private LobbyClubUnionGrantCreditTradeScroll.ModelData _modelData;

        private void Start()
        {
            // Registered once; the null check covers a row whose data has been cleared.
            _toggle.onValueChanged.AddListener(isOn =>
                                               {
                                                   if (_modelData != null)
                                                   {
                                                       _modelData.isSelect = isOn;
                                                       _modelData.onChangeSelect(_modelData.data.club_no, isOn);
                                                   }
                                               });
        }

        public void SetDisp(LobbyClubUnionGrantCreditTradeScroll.ModelData modelData)
        {
            if (modelData == null)
            {
                // _modelData is cleared before the toggle is set off, so the onValueChanged that
                // this raises reports nothing.
                _modelData = null;
                _toggle.isOn = false;
                _clubMemberBasic.Clear();
                return;
            }

            _modelData = modelData;
            
            var     data   = modelData.data;
            int     clubNo = modelData.clubNo;

            if (_clubMemberBasic.UIAvatar.IsAssigned())
            {
                // Falls back to master_user_img_prev when the current image is null or empty.
                _clubMemberBasic.UIAvatar.SetAvatar(data.master_nickname, 
                                                    !string.IsNullOrEmpty(data.master_user_img)
                                                        ? data.master_user_img 
                                                        : data.master_user_img_prev, 
                                                    data.master_user_membership);
                _clubMemberBasic.UIAvatar.SetFlag(data.master_country_code);
            }

            _clubMemberBasic.TextNickname.text = data.master_nickname;
            _clubMemberBasic.TextId.text = GlobalFunction.GetClubIDString(data.master_user_id);

            _clubMemberBasic.TextChip.text = GlobalFunction.DisplayCash(clubNo, data.club_balance);
            _clubMemberBasic.ChipIconObj.SetActive(true);

            _clubMemberBasic.Info1Club.SetActive(true);
            _clubMemberBasic.Info1Club.Text.text = data.club_name;

            // Set after _modelData is bound, so a change here writes the same value back and calls
            // onChangeSelect for this row's club, keeping the panel's list in step.
            _toggle.isOn = modelData.isSelect;
        }
    }
}
