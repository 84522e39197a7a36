/*
 * Bottom popup that shows the rewards granted by a coupon. ShowPopup takes the reward list from
 * the popup parameters under the key "info". SetPanel sorts the list into membership, ticket or
 * both, activates the one matching panel and fills it with the reward lines built by
 * MakeRewardInfo plus a localized explanation.
 */
namespace RALVEREL
{
    using Localization;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    using Screen = UnityEngine.Screen;

    public class CouponRewardPopup : BottomPopupMonoBehaviour
    {
        [SerializeField] CouponRewardPanel[] _panels = null;

        /// <summary>
        /// Each value is also an index into _panels, so the panels must follow the same order; max
        /// has no panel.
        /// </summary>
        enum _e_type
        {
            standard_membership = 0,
            standard_membership_ticket,
            platinum_membership,
            platinum_membership_ticket,
            ticket,
            ticket_ticket,
            max
        }

        /// <summary>
        /// Keeps its previous value, initially standard_membership, when the rewards contain
        /// neither a membership nor a generic ticket.
        /// </summary>
        private _e_type _type = 0;
        private List<lcs.P_Coupon_Reward> _rewards = null;

        public CouponRewardPopup() : base(PopupController.PopupType.CouponRewardPopup) { }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            RectTransform rt = transform.GetComponent<RectTransform>();
            if (null != (object)rt)
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);

            // Without parameters there is no reward list, so the popup reports failure after the
            // base show has already run.
            if (_vParam == null) {
                HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
                return false;
            }

            // The cast throws if the stored object is of another type.
            _rewards = (List<lcs.P_Coupon_Reward>)_vParam.GetObject("info");

            SetPanel();

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup, -1);

            return true;
        }

        /// <summary>
        /// Appends one line per membership or generic-ticket reward to reward_info_, adding a
        /// newline separator only when text is already there; other currency types add nothing.
        /// </summary>
        private void MakeRewardInfo(lcs.P_Coupon_Reward reward, ref string reward_info_)
        {
            if (_e_currency.membership == reward.reward_ty)
            {
                string membership_text = "";

                // Grades other than standard and platinum leave membership_text empty, which still
                // adds a separator line.
                switch (reward.reward_grade)
                {
                    case _e_user_membership.standard:
                        membership_text = string.Format("{0} ({1})", LazySingleton<LocalizationService>.Instance.GetTextByKey("label_standard_membership"), string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_membership_days"), reward.reward_amount));
                        break;
                    case _e_user_membership.platinum:
                        membership_text = string.Format("{0} ({1})", LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_platinum"), string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_membership_days"), reward.reward_amount));
                        break;
                }
                
                if (!string.IsNullOrEmpty(reward_info_))
                {
                    reward_info_ += "\n";
                }

                reward_info_ += membership_text;
            }
            else if (_e_currency.generic_ticket == reward.reward_ty)
            {
                // An amount of 1 gets no prefix, while an amount of 3 with text "Ticket" yields
                // "3x Ticket".
                string ticket_text_amnt = 1 == reward.reward_amount ? "" : string.Format("{0}x ", reward.reward_amount);

                if (!string.IsNullOrEmpty(reward_info_))
                {
                    reward_info_ += "\n";
                }

                reward_info_ += string.Format("{0}{1}", ticket_text_amnt, reward.reward_txt);
            }
        }

        private void SetPanel()
        {
            string reward_info = "";

            bool is_membership_reward = false;
            bool is_ticket_reward = false;

            _e_user_membership membership_grade = _e_user_membership.none;

            if (null != _rewards)
            {
                for (int i = 0; i < _rewards.Count; i++)
                {
                    // With several membership rewards, the grade of the last one decides the
                    // panel.
                    if (_e_currency.membership == _rewards[i].reward_ty)
                    {
                        is_membership_reward = true;
                        membership_grade = _rewards[i].reward_grade;
                    }

                    if (_e_currency.generic_ticket == _rewards[i].reward_ty)
                    {
                        is_ticket_reward = true;
                    }

                   MakeRewardInfo(_rewards[i], ref reward_info);
                }
            }

            // 멤버십 + 티켓 보상
            if (is_membership_reward && is_ticket_reward)
            {
                // Any grade other than standard, none included, selects the platinum variant.
                if (membership_grade == _e_user_membership.standard)
                {
                    _type = _e_type.standard_membership_ticket;
                }
                else
                {
                    _type = _e_type.platinum_membership_ticket;
                }
            }
            // 멤버십 보상
            else if (is_membership_reward)
            {
                if (membership_grade == _e_user_membership.standard)
                {
                    _type = _e_type.standard_membership;
                }
                else
                {
                    _type = _e_type.platinum_membership;
                }
            }
            // 티켓 보상
            else if (is_ticket_reward)
            {
                // This counts rewards of every type, not only tickets; reaching this branch means
                // none is a membership, so exactly two rewards picks ticket_ticket and any other
                // count picks ticket.
                if (_rewards.Count == 2)    // 현재 2개인 경우는 티켓이 2개이므로 티켓 2개인 경우 1개만 출력해서는 안된다 (고정값)
                {
                    _type = _e_type.ticket_ticket;
                }
                else
                {
                    _type = _e_type.ticket;
                }
            }

            // Only the panel at index _type stays active.
            for (int i = 0; i < _panels.Length; i++)
            {
                _panels[i].SetActive(i == (int)_type);
            }

            string info_text = "";

            // Membership panels get the membership message, ticket panels get the auto-ticket
            // message, and combined panels get both separated by a blank line.
            switch (_type)
            {
                case _e_type.standard_membership_ticket:
                case _e_type.platinum_membership_ticket:
                    info_text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_leaderboard_reward_membership").ParceNewLine() + "\n\n" + LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_leaderboard_reward_auto_ticket").ParceNewLine();
                    break;
                case _e_type.standard_membership:
                case _e_type.platinum_membership:
                    info_text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_leaderboard_reward_membership").ParceNewLine();
                    break;
                case _e_type.ticket:
                    info_text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_leaderboard_reward_auto_ticket").ParceNewLine();
                    break;
                case _e_type.ticket_ticket:
                    info_text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_leaderboard_reward_auto_ticket").ParceNewLine();
                    break;
            }

            // The panel at _type must exist, so _panels needs at least six entries.
            _panels[(int)_type].UpdateUI(reward_info, info_text);
        }
    }
}
