/*
 * Standalone tournament re-entry popup. ShowPopup reads the club, the tournament, an optional gc
 * index and the name, then sends a pre-registration request whose re-entry flag is true only when
 * "re_entry" equals 1. ResRegistrationBefore fills the view in one of two layouts. The public-game
 * layout shows membership-dependent balance rows, ticket counts and the server's buy-in text. The
 * club layout compares the balance with buy-in plus fee plus bounty. A stop notice for this
 * tournament closes the popup, and a membership update to platinum requests fresh data.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TournamentRegistrationReentryPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] Text _reentryNameText;

        [SerializeField] Text _reentryBuyinText;
        [SerializeField] Text _reentryStartingChipsText;
        [SerializeField] Text _reentryInfoText;
        [SerializeField] GameObject _reentryNeedMembershipMsgObj;
        [SerializeField] Text _reentryConfirmText;

        [SerializeField] GameObject _clubRewardGo;

        [SerializeField] GameObject _publicRewardGo;
        [Space(10)]
        [SerializeField] GameObject[] _reentryAvailableBalanceObjs;
        /// <summary>
        /// Entry 0 shows the ticket text when tickets exist and entry 1 shows when there are none;
        /// when non-empty, it needs at least two entries.
        /// </summary>
        [SerializeField] Text[] _reentryMyTickets;
        [Space(10)]
        [SerializeField] Text _reentryAvailableBalanceText;
        
        /// <summary>
        /// Stays -1 unless "gc_index" is supplied; it is used both to filter packets and to tag
        /// requests.
        /// </summary>
        int _gcKey = -1;
        int _clubNo = 0;
        int _tour_no = 0;
        string _tourName = string.Empty;

        lcs_mtt.P_MTT_Registration_Before_RES _registrationRes;
        
        public TournamentRegistrationReentryPopup() : base(PopupController.PopupType.TournamentRegistration)
        {
        }

        public override long onGetGCKey()
        {
            return _gcKey;
        }
        
        void OnEnable() {
            Set_Signal_Manager(true);
        }

        void OnDisable() {
            Set_Signal_Manager(false);
        }

        void Set_Signal_Manager(bool init_) {
            FSSignalService.Connect(init_, FSSignalKeys.UpdateMembership, OnSignalMembershipUpdate);
        }

        /// <summary>
        /// Ignores updates until a successful response is cached. The repeated request always marks
        /// re-entry and sends the gc key only in multi-game mode, otherwise -1.
        /// </summary>
        void OnSignalMembershipUpdate(HSVariant vParam) {
            _e_user_membership my_membership_ = MembershipManager.GetGrade();
            if (null == _registrationRes)
                return;
            
            if (_e_user_membership.platinum == my_membership_ &&
                RALVEREL.tour._e_enable_buyin.disable_by_user_membership == _registrationRes.enable_buyin_ty)
            {
                long gc_index = -1;
                
                if (App.IsMultiGame())
                    gc_index = onGetGCKey();                 
                
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_Before_REQ(_registrationRes.club_no, _tour_no, _tourName, true, gc_index);
            }
        }
        
        public override bool ShowPopup()
        {
            base.ShowPopup();
            
            _clubNo = _vParam.GetInt("club_no");
            _tour_no = _vParam.GetInt("tour_no");
            if (_vParam.IsExistKey("gc_index"))
            {
                _gcKey = _vParam.GetInt("gc_index");
            }
            _tourName = _vParam.GetString("tour_name");
            
            // Read as an int here, and only the value 1 counts as re-entry.
            int isReEntry = _vParam.GetInt("re_entry");
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_Before_REQ(_clubNo, _tour_no, _tourName, isReEntry == 1, _gcKey);
            
            return true;
        }
        
        /// <summary>
        /// Packets whose gc key does not match this popup's are dropped, so only the popup for the
        /// matching game reacts.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk, long gcKey)
        {
            base.ResDataInfo(pk, gcKey);

            if (gcKey != onGetGCKey())
                return;

            ResDataInfo(pk);
        }
        
        /// <summary>
        /// A pre-registration response is handled whatever its tour_no, while a stop notice must
        /// match _tour_no; packets of any other type are ignored.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            {
                lcs_mtt.P_MTT_Registration_Before_RES res = pk as lcs_mtt.P_MTT_Registration_Before_RES;
                if (null != res) {
                    ResRegistrationBefore(res);
                    return;
                }
            }

            {
                lcs_mtt.P_Tour_Stop_INFO res = pk as lcs_mtt.P_Tour_Stop_INFO;
                if (null != res) {
                    if (res.tour_no != _tour_no) {
                        return;
                    }
                    
                    ClosePopup();
                    return;
                }
            }
        }
        
        void ResRegistrationBefore(lcs_mtt.P_MTT_Registration_Before_RES res)
        {
            // Any error code closes the popup before caching, so _registrationRes keeps its
            // earlier value, or null.
            if (res.err_cd != ls._e_err_t.no_error)
            {
                OnClickClose();
                return;
            }
            
            _registrationRes = res;

            if (Util.UnityObjectExtensions.IsAssigned(_reentryNameText))
            {
                UIUtil.SetTextWithEllipsis(_reentryNameText, _tourName);                
            }

            // Public games use server-provided buy-in text and ticket counts; club games compute
            // the cost and compare it with the club balance.
            if (GlobalFunction.IsPublicGame(res.club_no))
            {
                _publicRewardGo.SetActive(true);
                _clubRewardGo.SetActive(false);

                if (0 < _reentryAvailableBalanceObjs.Length)
                {
                    _e_user_membership my_membership_ = MembershipManager.GetGrade();
                    
                    // At most one of these three rows is active for the grades platinum, standard
                    // and none; any other grade hides all three.
                    _reentryAvailableBalanceObjs[0].SetActive(_e_user_membership.platinum == my_membership_);
                    _reentryAvailableBalanceObjs[1].SetActive(_e_user_membership.standard == my_membership_);
                    _reentryAvailableBalanceObjs[2].SetActive(my_membership_ == _e_user_membership.none);
                }
                
                if (0 < _reentryMyTickets.Length)
                {
                    // A ticket_cnt of 0 shows row 1; any nonzero count shows row 0, which gets its
                    // text only when the count is positive.
                    _reentryMyTickets[0].gameObject.SetActive(_registrationRes.ticket_cnt != 0);
                    _reentryMyTickets[1].gameObject.SetActive(_registrationRes.ticket_cnt == 0);

                    if (0 < _registrationRes.ticket_cnt)
                    {
                        string ticket_info_m = "";
                        // The final stage and stage 2 have their own labels; every other stage
                        // uses the stage-1 label.
                        if (_registrationRes.satellite_stage == tour._e_satellite_stage.stage_final) {
                            ticket_info_m = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_my_ticket_final")
                                , _registrationRes.ticket_cnt);
                        } else if (_registrationRes.satellite_stage == tour._e_satellite_stage.stage_2) {
                            ticket_info_m = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_my_ticket_stage2")
                                , _registrationRes.ticket_cnt);
                        } else {
                            ticket_info_m = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_my_ticket_stage1")
                                , _registrationRes.ticket_cnt);
                        }

                        _reentryMyTickets[0].text = ticket_info_m;
                    }
                }
                _reentryBuyinText.text = _registrationRes.buyin_txt;

                // Confirm stays clickable when buy-in is blocked by membership, so the click can
                // lead to the upgrade; every other blocked state disables it.
                if (RALVEREL.tour._e_enable_buyin.disable_by_user_membership == _registrationRes.enable_buyin_ty
                    || RALVEREL.tour._e_enable_buyin.enable == _registrationRes.enable_buyin_ty)
                {
                    _confirmButton.interactable = true;
                }
                else
                {
                    _confirmButton.interactable = false;
                }
            }
            else
            {
                _publicRewardGo.SetActive(false);
                _clubRewardGo.SetActive(true);
                
                // For example, a buyin of 500, a fee of 50 and a bounty of 0 give 550; a balance
                // below 550 disables confirm.
                long total = res.buyin + res.fee + res.bounty_chip;
                
                _reentryAvailableBalanceText.text = GlobalFunction.DisplayCash(res.club_no, res.club_balance);
                _reentryBuyinText.text = GlobalFunction.DisplayCash(res.club_no, total);
                
                bool is_lack_balance = res.club_balance < total;
                _confirmButton.interactable = !is_lack_balance;   
            }
            
            if (Util.UnityObjectExtensions.IsAssigned(_reentryConfirmText))
            {
                // The button text switches to the membership-upgrade label whenever buy-in is
                // blocked by membership, matching what OnClickConfirm does.
                if (RALVEREL.tour._e_enable_buyin.disable_by_user_membership == _registrationRes.enable_buyin_ty)
                {
                    _reentryConfirmText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_up_membership").ParceNewLine();
                }
                else
                {
                    _reentryConfirmText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm").ParceNewLine();
                }
            }
            
            if (Util.UnityObjectExtensions.IsAssigned(_reentryNeedMembershipMsgObj))
            {
                _reentryNeedMembershipMsgObj.SetActive(RALVEREL.tour._e_enable_buyin.disable_by_user_membership == _registrationRes.enable_buyin_ty);
            }

            // Shows the last entry number inside a colour tag, then a slash and the limit, for
            // example 2/3; a re_entry_cnt of 255 shows the unlimited label in place of the limit.
            _reentryInfoText.text = string.Format("<color=#08a555>{0}</color>/{1}"
                , _registrationRes.last_entry_no
                , (255 != _registrationRes.re_entry_cnt) ? _registrationRes.re_entry_cnt.ToString() : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited"));
            
            _reentryStartingChipsText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chips"), GlobalFunction.DisplayNumerical(_registrationRes.start_chip));
        }

        /// <summary>
        /// Requires a successful response to have been cached. Unlike TournamentRegistrationPopup,
        /// it leaves the popup open after sending.
        /// </summary>
        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();

            if (RALVEREL.tour._e_enable_buyin.disable_by_user_membership == _registrationRes.enable_buyin_ty)
            {
                if (App.IsMultiGame())
                    MultiProcessHelper.SendGetMembership();
                else
                    FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();                
                return;
            }
            
            bool is_reentry = false;
            // Re-entry is flagged only when a local registration record exists and its state is
            // bust_out.
            local.P_Tour_Reg_Info reg = LazySingleton<TournamentManager>.Instance.GetRegistInfo(_tour_no);
            if (null != reg && RALVEREL.tour._e_reg_state.bust_out == reg.state)
            {
                if (RALVEREL.tour._e_reg_state.bust_out == reg.state)
                    is_reentry = true;
                else
                    return;
            }            

            // do_autho_buyin_register chooses the auto-buy-in request, which also carries the
            // club's union, over the plain registration request, which passes a fixed 1.
            if (_registrationRes.do_autho_buyin_register)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Autho_Buyin_Registration_REQ(_clubNo, _tour_no, LazySingleton<ClubManager>.Instance.get_club_union(_clubNo), _gcKey);
            }
            else
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_REQ(_clubNo, _tour_no, 1, is_reentry, _gcKey);
            }
        }
    }
}
