/*
 * Renders one member row of the chip-trade list: avatar, nickname, ID, chip amount, upline agent
 * or super agent tag, alias and a selection toggle. Given null data it clears the row and switches
 * the toggle off instead. The toggle reports changes through the model's onChangeSelect callback
 * with the member's user_no.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyClubCounterTradeItem : MonoBehaviour
    {
        [SerializeField] private ClubMemberBasic _clubMemberBasic;
        [SerializeField] private Toggle _selectToggle;

        public void SetDisp(LobbyClubCounterTradeScroll.ModelData modelData)
        {
            if (null == modelData)
            {
                // Placeholder rows have no data yet, so the recycled view is wiped and its old
                // toggle listener dropped.
                _clubMemberBasic.Clear();
                _selectToggle.onValueChanged.RemoveAllListeners();
                _selectToggle.isOn = false;
                return;
            }

            var source = modelData.data;

            // Avatar falls back from user_img to user_img_prev to the built-in default when both
            // are empty.
            var avatarFileName = "avata_02";
            if (!string.IsNullOrEmpty(source.ud.user_img))
            {
                avatarFileName = source.ud.user_img;
            }
            else if (!string.IsNullOrEmpty(source.ud.user_img_prev))
            {
                avatarFileName = source.ud.user_img_prev;
            }

            if(_clubMemberBasic.UIAvatar.IsAssigned())
            {
                _clubMemberBasic.UIAvatar.SetAvatar(source.ud.user_name, avatarFileName, source.ud.user_membership);
                _clubMemberBasic.UIAvatar.SetFlag(source.ud.country_code);
                _clubMemberBasic.UIAvatar.SetGrade(source.ud.role);
            }
            
            // Each text field is optional on the prefab and is only written when it is assigned.
            if (null != _clubMemberBasic.TextNickname)
                _clubMemberBasic.TextNickname.text = source.ud.user_name;
            if (null != _clubMemberBasic.TextId)
                _clubMemberBasic.TextId.text = GlobalFunction.GetClubIDString(source.ud.user_id.ToString());
            if (null != _clubMemberBasic.TextChip)
                _clubMemberBasic.TextChip.text = GlobalFunction.DisplayCash(modelData.clubNo, source.order_field_value);
            _clubMemberBasic.ChipIconObj.SetActive(true);

            // info
            _clubMemberBasic.Info1Agent.SetActive(false);
            _clubMemberBasic.Info1SuperAgent.SetActive(false);
            if (!string.IsNullOrWhiteSpace(source.upline_agent_user_name))
            {
                // Upline types other than agent and super_agent leave both tags hidden.
                switch (source.upline_agent_ty)
                {
                    case _e_agent.agent:
                        _clubMemberBasic.Info1Agent.SetActive(true);
                        _clubMemberBasic.Info1Agent.Text.text = source.upline_agent_user_name;
                        break;
                    case _e_agent.super_agent:
                        _clubMemberBasic.Info1SuperAgent.SetActive(true);
                        _clubMemberBasic.Info1SuperAgent.Text.text = source.upline_agent_user_name;
                        break;
                }
            }

            _clubMemberBasic.Info2Alias.SetActive(true);
            // A blank alias shows as "-".
            _clubMemberBasic.Info2Alias.Text.text = string.IsNullOrWhiteSpace(source.alias) ? "-" : source.alias;

            // Listeners are cleared before isOn is set, so restoring the stored state on a
            // recycled row does not call back into a previous member's handler.
            _selectToggle.onValueChanged.RemoveAllListeners();
            _selectToggle.isOn = modelData.isSelect;
            _selectToggle.onValueChanged.AddListener(isOn =>
            {
                // Passes the captured model's user_no, so the callback reaches the member bound at
                // setup time.
                modelData.onChangeSelect.Invoke(modelData.data.ud.user_no, isOn);
            });
        }
    }
}
