/*
 * Fills one row of the downline player list from a ModelData, or clears the row when the model is
 * null. The row's value column is chosen by the sort field the panel copied into the model. The
 * same number can appear as cash, a count or a local date. Agent badges and the alias line are
 * then reset and filled from the model.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailDownlinePlayerItem : LobbyClubMemberDetailDownlineScroll.Item
    {
        [SerializeField]
        protected ClubMemberBasic _clubMemberBasic;

        /// <summary>
        /// A null model means the slot is a placeholder whose page has not arrived yet, so the row
        /// is cleared instead of left showing a recycled player.
        /// </summary>
        public override void SetDisp(LobbyClubMemberDetailDownlineScroll.ModelData model)
        {
            if (model == null)
            {
                _clubMemberBasic.Clear();
                return;
            }
            var data = model;
            // The switch keys on the sort field the rows were requested with. With "winnings", a
            // value is drawn through the win/lose cash format with the chip icon. With
            // "play_hands", the same value is a plain number with no icon.
            switch (model.orderField)
            {
                case "winnings":
                    _clubMemberBasic.ChipIconObj.SetActive(true);
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayWinLoseCash(data.clubNo, data.orderFieldValue);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
                case "play_hands":
                    _clubMemberBasic.ChipIconObj.SetActive(false);
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayNumerical(data.orderFieldValue);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
                // Both time fields share one branch. They are converted to local time and shown
                // with overflow allowed, since a date string is longer than a number.
                case "last_login":
                case "last_played":
                    _clubMemberBasic.ChipIconObj.SetActive(false);
                    // A zero or negative timestamp has no real time behind it, so a dash is shown
                    // instead of a converted date.
                    if (data.orderFieldValue > 0)
                    {
                        _clubMemberBasic.TextChip.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(data.orderFieldValue));
                        _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Overflow;
                    }
                    else
                    {
                        _clubMemberBasic.TextChip.text = "-";
                        _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Overflow;
                    }
                    break;
                case "play_tour":
                    _clubMemberBasic.ChipIconObj.SetActive(false);
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayNumerical(data.orderFieldValue);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
                // Any sort field not listed above is shown as plain cash with the chip icon.
                default:
                    _clubMemberBasic.ChipIconObj.SetActive(true);
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayCash(data.clubNo, data.orderFieldValue);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
            }

            // The avatar is only filled when its reference is assigned, so a prefab without one
            // still shows the text columns.
            if (_clubMemberBasic.UIAvatar.IsAssigned())
            {
                _clubMemberBasic.UIAvatar.SetAvatar(data.member.user_name, data.member.user_img, data.member.user_membership);
                _clubMemberBasic.UIAvatar.SetId(data.member.user_id);
                _clubMemberBasic.UIAvatar.SetFlag(data.member.country_code);
                _clubMemberBasic.UIAvatar.SetGrade(data.member.role);
            }

            // Both badges are hidden first so a recycled row never keeps a badge from an earlier
            // player. An agent type other than these two cases leaves both hidden.
            _clubMemberBasic.Info1Agent.SetActive(false);
            _clubMemberBasic.Info1SuperAgent.SetActive(false);

            if (!string.IsNullOrWhiteSpace(model.agentName))
            {
                switch (model.agentType)
                {
                    case _e_agent.agent:
                        _clubMemberBasic.Info1Agent.SetActive(true);
                        _clubMemberBasic.Info1Agent.Text.text = model.agentName;
                        break;
                    case _e_agent.super_agent:
                        _clubMemberBasic.Info1SuperAgent.SetActive(true);
                        _clubMemberBasic.Info1SuperAgent.Text.text = model.agentName;
                        break;
                }
            }

            _clubMemberBasic.Info2Alias.SetActive(true);
            // A null, empty or whitespace alias shows a dash so the alias line is never blank.
            _clubMemberBasic.Info2Alias.Text.text = !string.IsNullOrWhiteSpace(model.alias) ? model.alias : "-";
        }
    }
}
