/*
 * A tournament information panel that shows the prize pool and hands prize rows to a scrolling
 * body. Init stores the club, tournament and key and prepares the body; start_view, end_view and
 * renewal are forwarded to the body, which sends the subscription requests. Server packets arrive
 * through ResDataInfo. A start response records the payout and bounty types and picks the normal
 * or bounty pool layout. Later change packets fill the pool texts and the body's rows, using the
 * stored bounty type. OnClickPayoutStructure opens a payout popup chosen by tournament type and
 * satellite target.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using Localization;

namespace RALVEREL
{
    public class Tournament_Information_PanelPrize : MonoBehaviour, IHierarchyTourInformation
    {
        [SerializeField]
        Tournament_Information_PanelPrize_Body _body;
        [SerializeField]
        GameObject _btn_obj;

        [Header(@"Normal")]
        [SerializeField]
        GameObject _prizePoolNormalObj;
        [SerializeField]
        Text _prize_pool_text;

        [Header(@"Bounty")]
        [SerializeField]
        GameObject _prizePoolBountyObj;
        [SerializeField]
        Text _prizePoolBountyText;
        [SerializeField]
        Text _regularBountyText;
        [SerializeField]
        Text _prizeBountyText;
        

        int _tour_no;
        long _gc_key;
        _e_si_no _si_no;

        /// <summary>
        /// Set only by the start response. Change packets read it, so a change packet handled
        /// before any start response sees this field's default value.
        /// </summary>
        tour._e_bounty _bountyType;
        /// <summary>
        /// Becomes true once a change packet names exactly one target tournament, and nothing in
        /// this class sets it back. It switches the pool text to the satellite format and the
        /// payout button to the satellite popup.
        /// </summary>
        bool _isTarget;
        tour._e_auto_payout_type _payout_type;

        /// <summary>
        /// Must run before start_view, because the body builds its requests from the club,
        /// tournament and key passed on here.
        /// </summary>
        public void Init(long gc_key_, int club_no_, int tour_no_, _e_si_no si_no)
        {
            _club_no = club_no_;
            _tour_no = tour_no_;
            _gc_key = gc_key_;
            _si_no = si_no;

            _body.InitScroll(_gc_key, _club_no, _tour_no);
        }

        public void start_view(tour._e_state _state)
        {
            _body.start_view();
        }

        public void end_view()
        {
            _body.end_view();
        }

        public void renewal()
        {
            _body.renewal();
        }

        public int GetPanelIndex()
        {
            return (int)Tournament_InformationPopup.E_PANEL_TYPE.Prizes;
        }

        /// <summary>
        /// Dispatches by packet type: a start response or a prize change packet is handled, and any
        /// other packet is ignored.
        /// </summary>
        public void ResDataInfo(hs_network.pk_encoder pk)
        {
            var chk = pk as lcs_mtt.P_MTT_Prize_Start_RES;
            if ( chk == null )
            {
                var info = pk as lcs_mtt.P_MTT_Prize_Change_INFO;
                if ( info == null )
                {
                    return;
                }

                RespPrizeChangeInfo(info);
            }
            else
            {
                RespPrizeStart(chk);
            }
        }

        void RespPrizeStart(lcs_mtt.P_MTT_Prize_Start_RES pk_)
        {
            // A packet that arrives while the panel is inactive is dropped, so the payout type and
            // layout keep their old values until another start response arrives.
            if ( gameObject.activeSelf == false )
            {
                return;
            }

            _payout_type = pk_.payout_type;

            _bountyType = pk_.bounty_ty;
            _prizePoolNormalObj.SetActive(pk_.bounty_ty == tour._e_bounty.none ? true : false);
            _prizePoolBountyObj.SetActive(pk_.bounty_ty != tour._e_bounty.none ? true : false);
        }

        void RespPrizeChangeInfo(lcs_mtt.P_MTT_Prize_Change_INFO pk_)
        {
            // Change packets are also dropped while inactive, so neither the texts nor the body's
            // rows change for them.
            if ( gameObject.activeSelf == false )
            {
                return;
            }

            // Exactly one target tournament marks a satellite. Its buy-in is formatted for the
            // club, and its name is kept for the satellite payout popup.
            if( pk_.target_tour_info != null && pk_.target_tour_info.Count == 1 )
            {
                var info = pk_.target_tour_info[0];
                _totalBuyin = GlobalFunction.DisplayCash(_club_no, info.total_buyin);
                _targetTournamentName = info.name;
                _isTarget = true;
            }

            if (_bountyType == tour._e_bounty.none)
            {
                var displayPrizeMoney = string.Empty;
                if( _isTarget && pk_.datas != null )
                {
                    int bubble = 0;
                    long amount = 0L;

                    // With one row, an auto-tour-register prize supplies its ranking_end as the
                    // bubble value, and any other prize supplies its amount. With two rows, the
                    // first gives the bubble and the second the amount. Any other count, including
                    // zero, uses the total prize amount. For example, rows [register ranks 1–5,
                    // cash 300] give bubble 5 and amount 300.
                    if ( pk_.datas.Count == 1 )
                    {
                        if (pk_.datas[0].prize_ty == _e_currency.auto_tour_register)
                        {
                            bubble = pk_.datas[0].ranking_end;
                        }
                        else
                        {
                            amount = pk_.datas[0].prize_amount;
                        }
                    }
                    else if ( pk_.datas.Count == 2 )
                    {
                        bubble = pk_.datas[0].ranking_end;
                        amount = pk_.datas[1].prize_amount;
                    }
                    else
                    {
                        amount = pk_.total_prize_amount;
                    }

                    displayPrizeMoney = GlobalFunction.DisplaySatellitePool(pk_.total_prize_name, _club_no, bubble, amount);
                }
                else
                {
                    // Non-target tournaments, and targets whose packet has no rows, show the plain
                    // cash total.
                    displayPrizeMoney = GlobalFunction.DisplayCash(_club_no, pk_.total_prize_amount);
                }
                
                UIUtil.ResizeWidthTextParent(_prize_pool_text.transform.parent, _prize_pool_text, displayPrizeMoney, 878f, 375f, 0f);
            }
            else
            {
                // The bounty layout shows three figures: the combined pool, then its regular and
                // bounty parts. For example, 1000 regular and 400 bounty show 1400, 1000 and 400.
                _prizePoolBountyText.text = GlobalFunction.DisplayCash(_club_no, pk_.total_prize_amount + pk_.total_bounty_amount);
                _regularBountyText.text = GlobalFunction.DisplayCash(_club_no, pk_.total_prize_amount);
                _prizeBountyText.text = GlobalFunction.DisplayCash(_club_no, pk_.total_bounty_amount);
            }

            // Rows are drawn in both the normal and the bounty layout.
            _body.Draw_P_MTT_Prize_Change_INFO(pk_);
        }

        public void OnClickPayoutStructure()
        {
            // The button does nothing while the stored payout type is none.
            if (_payout_type == tour._e_auto_payout_type.none)
                return;

            // Only SNG and MTT tournament types open a popup. Any other type falls through without
            // action.
            switch( ModuleGameType.ToTourType(_si_no) )
            {
                case _e_tour_type.sng_game:
                    FSMonoSingleton<PopupManager>.Instance.ShowTournamentPayOutSNGPopup(_btn_obj,
                        TournamentPayOutMTTPopup._e_type.player,
                        _payout_type);
                    break;
                case _e_tour_type.mtt_game:
                    // Payout_structure details popup
                    if (_isTarget)
                    {
                        // The satellite popup takes the target name and buy-in text stored from
                        // the change packet, rather than the button object and payout type.
                        FSMonoSingleton<PopupManager>.Instance.ShowTournamentPayOutSATPopup(TournamentPayOutMTTPopup._e_type.satellite, _targetTournamentName, _totalBuyin);
                    }
                    else
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowTournamentPayOutMTTPopup(_btn_obj,
                        TournamentPayOutMTTPopup._e_type.player,
                        _payout_type);
                    }
                    break;
            }
        }

        public void OnClickTootip()
        {
            // Only disables the button; nothing in this class re-enables it.
            _btn_obj.GetComponent<Button>().interactable = false;
        }

        /// <summary>
        /// Showing or hiding needs no handling here, because requests are driven by start_view and
        /// end_view.
        /// </summary>
        void IHierarchyTourInformation.OnChangedView(bool show_yn_)
        {
        }

        /// <summary>
        /// Stays -1 until Init supplies the club number used for every cash format.
        /// </summary>
        int _club_no = -1;
        string _totalBuyin = string.Empty;
        string _targetTournamentName = string.Empty;
    }
}
