/*
 * Side popup that hosts the buy-in authorization panel for one game, chosen as ring or tournament
 * by the "type" parameter, and closes itself when server packets show there is nothing left to
 * authorize. ShowPopup reads the game key, tour, club and table numbers from its parameters,
 * slides the view in, then initializes and enters the chosen panel. Each incoming packet is first
 * checked against the popup's own close rules and then passed on to the active panel, which
 * updates its list. Closing slides the view out before ClosePopup runs, and a LeanSnap swipe that
 * finishes moving also closes it.
 */
namespace RALVEREL
{
    using DG.Tweening;
    using static gcs_play;
    using hs_network;
    using static lcs_club;
    using static lcs_mtt;
    using Lean.Gui;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class InGameBuyInAuthorizationPopup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Ring and tour mirror the "type" parameter read in ShowPopup, where 1 picks the ring
        /// panel.
        /// </summary>
        public enum _e_type
        {
            none = 0,
            ring = 1,
            tour = 2,
        }

        protected InGameBuyInAuthorizationPopup() : base( PopupController.PopupType.AuthoBuyIn_Popup ) { }

        private void Start()
        {
            if ( this._leanSnap.IsAssigned() )
            {
                // A swipe that finishes moving closes the popup without the slide-out animation.
                this._leanSnap.OnMoveEnded.AddListener( ( v ) =>
                {
                    this.ClosePopup( false );
                } );
            }
            
            if ( this._dimButton.IsAssigned() )
            {
                this._dimButton.onClick.AddListener( this.OnClickClose );
            }
            if ( this._closeButton.IsAssigned() )
            {
                this._closeButton.onClick.AddListener( this.OnClickClose );
            }
        }

        public override long onGetGCKey()
        {
            // Returns -1 until ShowPopup has read a "gcKey" parameter, and also when the
            // parameters had none.
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            if (this._slideMove.IsAssigned())
            {
                // Slides the content to x = 0 over 0.5 seconds; OnClickClose moves it back out to
                // x = -1200.
                this._slideMove.DOAnchorPosX( 0f, 0.5f ).SetEase( Ease.OutQuad );
            }

            // Missing gcKey and tour_no default to -1, so for a game opened without a tour the
            // tour-number checks below compare against -1.
            this._gc_key = this._vParam.IsExistKey( "gcKey" ) ? this._vParam.GetLong( "gcKey" ) : -1L;
            this._tour_no = this._vParam.IsExistKey( "tour_no" ) ? this._vParam.GetInt( "tour_no" ) : -1;
            this._club_no = this._vParam.GetInt( "club_no" );
            this._table_no = this._vParam.GetInt( "table_no" );

            // Any type other than 1 uses the tour panel. The panel is enabled and initialized
            // before Enter, because Enter sends the list request that needs the key and tour
            // number.
            this._panel = this._vParam.GetInt( "type" ) == 1 ? this._ringPanel : this._tourPanel;
            this._panel.enabled = true;
            this._panel.Init( this._club_no, this._gc_key, this._tour_no );
            this._panel.Enter();
            return true;
        }

        public override void ResDataInfo( pk_encoder pk )
        {
            base.ResDataInfo( pk );

            if ( pk is P_Club_Auth_Buyin_Process_RES processRes )
            {
                this.ResBuyInApprove( processRes );
            }
            else if ( pk is P_Club_Auth_Buyin_Register_INFO registerInfo )
            {
                this.ResRegister( registerInfo );
            }
            else if ( pk is P_Club_Option_Change_INFO optionChangeInfo )
            {
                this.ResOptionChange( optionChangeInfo );
            }
            else if ( pk is P_Club_Autho_Buyin_Approve_RES approveRes )
            {
                this.ResBuyInApprove( approveRes );
            }
            else if ( pk is P_Club_Autho_Buyin_Register_INFO authoRegisterInfo )
            {
                this.ResRegister( authoRegisterInfo );
            }
            else if ( pk is P_Tour_Stop_INFO tourStopInfo )
            {
                this.ResTourStop( tourStopInfo );
            }
            else if ( pk is P_MTT_Detail_Change_INFO detailChangeInfo )
            {
                this.ResDetailChange( detailChangeInfo );
            }
            else if ( pk is P_Club_Autho_Buyin_Edit_RES editRes )
            {
                this.ResEditInfo( editRes );
            }
            else if ( pk is P_Club_Autho_Buyin_Edit_INFO editInfo )
            {
                this.ResEditInfo( editInfo );
            }
            else if ( pk is P_Club_Autho_List_Update_Icon_RES updateIconRes )
            {
                this.ResListUpdateIcon( updateIconRes );
            }

            // The active panel receives every packet, including the ones the checks above just
            // used to close the popup, so its list stays current either way.
            this._panel.ResDataInfo( pk );
        }

        public override void ResDataInfo( pk_encoder pk, long gcKey )
        {
            // Packets for another game key are dropped, so one game's traffic cannot close or
            // refresh a popup opened for a different game.
            if ( gcKey != this._gc_key )
            {
                return;
            }

            this.ResDataInfo( pk );
        }

        /// <summary>
        /// Closes only after a successful process response reporting no applicants left; a nonzero
        /// error code or remaining applicants keep the popup open.
        /// </summary>
        private void ResBuyInApprove( P_Club_Auth_Buyin_Process_RES res )
        {
            if ( res.err_cd != 0 )
            {
                return;
            }

            if ( res.is_remain_applicant )
            {
                return;
            }

            this.OnClickClose();
        }
        /// <summary>
        /// A register notice that still reports an existing request keeps the popup open; otherwise
        /// it closes.
        /// </summary>
        private void ResRegister( P_Club_Auth_Buyin_Register_INFO res )
        {
            if ( res.is_exist )
            {
                return;
            }

            this.OnClickClose();
        }
        /// <summary>
        /// Closes when the club option for authorized buy-in is switched off.
        /// </summary>
        private void ResOptionChange( P_Club_Option_Change_INFO res )
        {
            if ( res.authorized_buyin )
            {
                return;
            }

            this.OnClickClose();
        }
        /// <summary>
        /// Approval response for a tour: ignored when it names another tour, and closes only when
        /// is_remain_list is false.
        /// </summary>
        private void ResBuyInApprove( P_Club_Autho_Buyin_Approve_RES res ) 
        {
            if(res.tour_no != this._tour_no)
            {
                return;
            }

            if(res.is_remain_list)
            {
                return;
            }

            this.OnClickClose();
        }
        private void ResRegister( P_Club_Autho_Buyin_Register_INFO res ) 
        {
            if ( res.tour_no != this._tour_no )
            {
                return;
            }

            if (res.is_remain_req_list)
            {
                return;
            }

            this.OnClickClose();
        }
        /// <summary>
        /// Stopping this tour closes the popup with no further condition.
        /// </summary>
        private void ResTourStop( P_Tour_Stop_INFO res ) 
        {
            if ( res.tour_no != this._tour_no )
            {
                return;
            }

            this.OnClickClose();
        }
        /// <summary>
        /// Closes when a detail change for this tour turns authorization off.
        /// </summary>
        private void ResDetailChange( P_MTT_Detail_Change_INFO res ) 
        {
            if ( res.tour_no != this._tour_no )
            {
                return;
            }

            if ( res.detailChange.authorized )
            {
                return;
            }

            this.OnClickClose();
        }
        /// <summary>
        /// Needs a zero error code, a matching tour and autho_buyin_yn false before closing; the
        /// INFO overload below checks only the tour and is_on.
        /// </summary>
        private void ResEditInfo( P_Club_Autho_Buyin_Edit_RES res ) 
        {
            if ( res.err_cd != 0 )
            {
                return;
            }

            if ( res.tour_no != this._tour_no )
            {
                return;
            }

            if ( res.autho_buyin_yn )
            {
                return;
            }

            this.OnClickClose();
        }
        private void ResEditInfo(P_Club_Autho_Buyin_Edit_INFO res)
        {
            if (res.tour_no != this._tour_no)
            {
                return;
            }

            if ( res.is_on )
            {
                return;
            }

            this.OnClickClose();
        }

        /// <summary>
        /// Same three checks as the edit response, with autho_list_yn deciding whether the list is
        /// still in use.
        /// </summary>
        private void ResListUpdateIcon( P_Club_Autho_List_Update_Icon_RES res)
        {
            if (res.err_cd != 0)
            {
                return;
            }

            if ( res.tour_no != this._tour_no )
            {
                return;
            }

            if (res.autho_list_yn)
            {
                return;
            }
        
            this.OnClickClose();
        }

        public override void OnClickClose()
        {
            // The click sound plays on every close path, including closes triggered by packets.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot( SoundService._e_effect.buttun_click );
            // ClosePopup runs in the tween's completion callback, so the popup stays up until the
            // 0.5-second slide to x = -1200 finishes.
            if ( this._slideMove.IsAssigned() )
            {
                (this._slideMove.DOAnchorPosX( -1200, 0.5f ).SetEase( Ease.OutQuad )).OnComplete( () =>
                {
                    this.ClosePopup( false );
                } );
            }

            if (this._leanSnap.IsAssigned())
            {
                // Ending the LeanSnap swipe lets the snap settle; Start wired its OnMoveEnded to
                // ClosePopup.
                this._leanSnap.OnSwipeEnd();
            }
        }

        [SerializeField]
        private Button _closeButton;

        [SerializeField]
        private Button _dimButton;

        [SerializeField]
        private InGameBuyInAuthorizationPanel _ringPanel;

        [SerializeField]
        private InGameBuyInAuthorizationPanel _tourPanel;

        [SerializeField]
        private RectTransform _slideMove;

        [SerializeField]
        private LeanSnap _leanSnap;

        /// <summary>
        /// Set in ShowPopup to the ring or tour panel; ResDataInfo forwards every packet to it.
        /// </summary>
        private InGameBuyInAuthorizationPanel _panel;

        private int _tour_no = 0;
        private int _club_no = 0;
        private int _table_no = 0;
        private long _gc_key = -1;
    }
}
