/*
 * Shows the registration-confirmation panel of a live event's normal entry, using the info held by
 * the parent popup in Normal_info. DispPanel is the entry point: it shows one of two panels
 * depending on created_live_ticket, and DispNormal or DispLiveTicket fills in the amounts. Both
 * then call CheckAmount, which sets the notice text and turns the parent's register button on or
 * off. When the player picks a payment type, OnClickSelectType updates UsedTicket and runs
 * CheckAmount again without redrawing the amounts.
 */
using UnityEngine;
using UnityEngine.UI;

using RALVEREL;
using System;

namespace RALVEREL
{
    public class LiveEventDetailPanel_normal_p2 : MonoBehaviour
    {
        [SerializeField] LiveEventDetailPopup _parent = null;
        /// <summary>
        /// Index 0 is the layout used when created_live_ticket is false, and index 1 the one used
        /// when it is true, so the array needs at least two entries.
        /// </summary>
        [SerializeField] GameObject[] _panels = null;

        [Space(24)]
        [SerializeField] GGTextWithIcn _available_amount = null;
        [SerializeField] Text   _eligible_amount = null;
        [SerializeField] Text   _notice_msg_text = null;
        [Space(24)]
        [SerializeField] GGTextWithIcn _lt_available_td_text = null;
        [SerializeField] Text  _lt_available_livetickets_text = null;
        [SerializeField] Text  _lt_eligible_amount_ = null;
        [SerializeField] Text  _lt_notice_msg_text = null;
        [SerializeField] GGToggleGroup _lt_toggle = null;

        /// <summary>
        /// Set only by OnClickSelectType. DispPanel does not reset it, so a toggle choice made
        /// earlier still applies to the next CheckAmount run.
        /// </summary>
        public bool UsedTicket { get; private set; } = false;
        
        public void DispPanel()
        {
            // With no info, nothing is drawn and both panels keep whatever active state they
            // already had.
            if (null == _parent.Normal_info)
            {
                return;
            }

            // The two conditions are complementary, so exactly one of the two panels is visible.
            _panels[0].SetActive(_parent.Normal_info.created_live_ticket == false);
            _panels[1].SetActive(_parent.Normal_info.created_live_ticket == true);

            if (_parent.Normal_info.created_live_ticket == false)
            {
                DispNormal();
            }
            else
            {
                DispLiveTicket();
            }
        }

        private void DispNormal()
        {
            _parent.SetNormalPanel((int)liveevent_detail._e_panel_type.AVAILABLE_COMFIRM);
            _available_amount.SetText(GlobalFunction.DisplayTDollorNumerical(_parent.Normal_info.tdollar), 460f, 171f);
            _eligible_amount.text = GlobalFunction.DisplayTDollorNumerical(_parent.Normal_info.buyin);
            CheckAmount();
        }

        private void DispLiveTicket()
        {
            _parent.SetNormalPanel((int)liveevent_detail._e_panel_type.AVAILABLE_COMFIRM);
            _lt_available_td_text.SetText(GlobalFunction.DisplayTDollorNumerical(_parent.Normal_info.tdollar), 398f, 89f);
            // A count of 0 or 1 uses the "label_ticket" format and anything above 1 uses
            // "label_tickets"; for example, 3 tickets take the second key.
            if (_parent.Normal_info.live_ticket <= 1)
            {
                _lt_available_livetickets_text.text = String.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ticket"), GlobalFunction.DisplayNumerical(_parent.Normal_info.live_ticket));
            }
            else
            {
                _lt_available_livetickets_text.text = String.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_tickets"), GlobalFunction.DisplayNumerical(_parent.Normal_info.live_ticket));
            }
            _lt_eligible_amount_.text = GlobalFunction.DisplayTDollorNumerical(_parent.Normal_info.buyin);
            CheckAmount();
        }

        /// <summary>
        /// On failure it writes the notice, calls DispNormalBottomBtn with false as the second
        /// argument and returns early. On success both branches fall through to the final call with
        /// true. For example, tdollar 500 and buyin 1000 give the insufficient message and a false
        /// call.
        /// </summary>
        private void CheckAmount()
        {
            if (_parent.Normal_info.created_live_ticket == false)
            {
                if (_parent.Normal_info.tdollar < _parent.Normal_info.buyin)
                {
                    _notice_msg_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_Insufficient_td");
                    _notice_msg_text.color = GlobalFunction.GetColor("#F0360B");
                    _parent.DispNormalBottomBtn(false, false, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_register"));
                    return;
                }
                else
                {
                    _notice_msg_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("liveevent_detail_comfirm_msg");
                    _notice_msg_text.color = GlobalFunction.GetColor("#505963");
                }
            }
            else
            {
                // When tickets are not used, only tdollar against buyin is checked. When they are
                // used, only a live_ticket count above zero is needed and tdollar is ignored.
                if (UsedTicket == false)
                {
                    if (_parent.Normal_info.tdollar < _parent.Normal_info.buyin)
                    {
                        _lt_notice_msg_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_Insufficient_td");
                        _lt_notice_msg_text.color = GlobalFunction.GetColor("#F0360B");
                        _parent.DispNormalBottomBtn(false, false, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_register"));
                        return;
                    }
                }
                else
                {
                    // For example, UsedTicket true with live_ticket 0 shows the "-200822" message
                    // and leaves the register button off, even if tdollar covers buyin.
                    if (_parent.Normal_info.live_ticket <= 0)
                    {
                        _lt_notice_msg_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-200822");
                        _lt_notice_msg_text.color = GlobalFunction.GetColor("#F0360B");
                        _parent.DispNormalBottomBtn(false, false, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_register"));
                        return;
                    }
                }

                // Reached when the chosen payment is sufficient: either tdollar is at least buyin,
                // or at least one ticket remains.
                _lt_notice_msg_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("liveevent_detail_comfirm_msg");
                _lt_notice_msg_text.color = GlobalFunction.GetColor("#505963");
            }

            // Only the success paths reach this call, because every failure path has already
            // returned.
            _parent.DispNormalBottomBtn(false, true, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_register"));
        }

        public void OnClickSelectType()
        {
            // Toggle index 0 means paying with tdollar; any other index means using a live ticket.
            UsedTicket = (_lt_toggle.GetSelect() == 0 ? false : true);
            CheckAmount();
        }
    }
}
