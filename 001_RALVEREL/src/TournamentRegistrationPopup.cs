/*
 * Popup for registering in a multi-table tournament, showing a buy-in panel or a re-entry panel
 * depending on the "re_entry" parameter. ShowPopup reads the club, the tournament, an optional gc
 * index and the name from _vParam, initialises the chosen panel and sends a pre-registration
 * request. A matching response is cached in _registrationRes and forwarded to the panel, and a
 * stop notice for the same tournament closes the popup. While the popup is enabled, a membership
 * update to platinum triggers a new request if buy-in had been blocked by membership. Confirm
 * relies on the cached response having arrived.
 */
using Localization;
using UnityEngine;

namespace RALVEREL
{
    public class TournamentRegistrationPopup : CenterHorizonPopupMonoBehaviour
    {
        public enum E_PANEL_TYPE
        {
            Unknown = -1,
            buyin,
            re_enter,

            MAX
        }

        public enum _e_msg_info {
            normal,     /// Join or Buyin
            balance_err,    /// balance is lack
        }
        
        [SerializeField] TournamentRegistrationBuyInPanel _buyInPanel;
        [SerializeField] TournamentRegistrationReentryPanel _reentryPanel;
        
        /// <summary>
        /// Stays -1 unless ShowPopup receives "gc_index"; onGetGCKey returns it and each request
        /// carries it.
        /// </summary>
        int _gcKey = -1;
        int _clubNo = 0;
        int _tour_no = 0;
        string _tourName = string.Empty;
        
        BasePanel _panel = null;
        lcs_mtt.P_MTT_Registration_Before_RES _registrationRes = null;

        public TournamentRegistrationPopup() : base(PopupController.PopupType.TournamentRegistration)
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

        /// <summary>
        /// Called with true from OnEnable and false from OnDisable, so the membership handler is
        /// tied to the popup's active state.
        /// </summary>
        void Set_Signal_Manager(bool init_) {
            FSSignalService.Connect(init_, FSSignalKeys.UpdateMembership, OnSignalMembershipUpdate);
        }

        /// <summary>
        /// Ignores updates until a pre-registration response exists. The repeated request always
        /// passes true as the re-entry flag, and it sends the gc key only in multi-game mode,
        /// otherwise -1.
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
            // When the key is absent, _gcKey keeps whatever value it already held.
            if (_vParam.IsExistKey("gc_index"))
            {
                _gcKey = _vParam.GetInt("gc_index");
            }
            _tourName = _vParam.GetString("tour_name");
            
            bool isReEntry = _vParam.GetBool("re_entry");

            if (isReEntry)
            {
                _reentryPanel.Init(_clubNo, _tourName);
                _panel = _reentryPanel;
            }
            else
            {
                _buyInPanel.Init(_clubNo, _tourName);
                _panel = _buyInPanel;
            }
            _panel.gameObject.SetActive(true);
            
            // Sends the same re-entry flag that chose the panel; the answer comes back through
            // ResDataInfo.
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_Before_REQ(_clubNo, _tour_no, _tourName, isReEntry, _gcKey);
            return true;
        }
        
        /// <summary>
        /// Drops packets whose gc key differs from this popup's, so only the popup belonging to the
        /// matching game handles them.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk, long gcKey)
        {
            base.ResDataInfo(pk, gcKey);

            if (gcKey != onGetGCKey())
                return;

            ResDataInfo(pk);
        }
        
        /// <summary>
        /// A pre-registration response for another tournament is discarded before it reaches the
        /// panel. Every other packet, including ones of unrelated types, is forwarded to _panel,
        /// which ShowPopup must already have set.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            lcs_mtt.P_MTT_Registration_Before_RES res = pk as lcs_mtt.P_MTT_Registration_Before_RES;
            if (null != res) {
                if (res.tour_no != _tour_no) {                        
                    return;
                }
                
                _registrationRes = res;
            }
            else
            {
                lcs_mtt.P_Tour_Stop_INFO stopInfo = pk as lcs_mtt.P_Tour_Stop_INFO;
                if (null != stopInfo) {
                    if (stopInfo.tour_no != _tour_no) {
                        return;
                    }
                    
                    // Execution continues after closing, so the stop notice is also passed on to
                    // the panel.
                    ClosePopup();
                }
            }

            _panel.ResDataInfo(pk);
        }

        /// <summary>
        /// Requires _registrationRes to have been received, because its fields are read without a
        /// null check.
        /// </summary>
        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();

            // When buy-in is blocked by membership, confirm becomes an upgrade action: multi-game
            // mode goes through MultiProcessHelper and single mode opens the membership shop. No
            // registration is sent in either case.
            if (RALVEREL.tour._e_enable_buyin.disable_by_user_membership == _registrationRes.enable_buyin_ty)
            {
                if (App.IsMultiGame())
                    MultiProcessHelper.SendGetMembership();
                else
                    FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();                
                return;
            }
            
            // Re-entry is flagged only when a local registration record exists and its state is
            // bust_out.
            bool is_reentry = false;
            local.P_Tour_Reg_Info reg = LazySingleton<TournamentManager>.Instance.GetRegistInfo(_tour_no);
            if (null != reg && RALVEREL.tour._e_reg_state.bust_out == reg.state)
            {
                if (RALVEREL.tour._e_reg_state.bust_out == reg.state)
                    is_reentry = true;
                else
                    return;
            }

            // The server's do_autho_buyin_register flag chooses the auto-buy-in request, which
            // also carries the club's union, over the plain registration request, which passes a
            // fixed 1.
            if (_registrationRes.do_autho_buyin_register)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Autho_Buyin_Registration_REQ(_clubNo, _tour_no, LazySingleton<ClubManager>.Instance.get_club_union(_clubNo), _gcKey);
            }
            else
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_REQ(_clubNo, _tour_no, 1, is_reentry, _gcKey);
            }
            // Closes immediately after sending, without waiting for the result.
            OnClickClose();
        }
    }
}
