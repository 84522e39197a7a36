/*
 * Shows one member club of a union and lets the viewer switch that club's game-creation right and
 * its suspension, or start removing it. ShowPopup requests the details from the server and first
 * shows switch values cached in PlayerPrefs. The fields are filled later, when
 * Draw_P_Club_Union_Club_Detail_RES receives the response; it also replaces the cached switch
 * values with the server's. Each switch change opens a yes/no box: Yes sends a request and any
 * other answer flips the switch back. The Disp methods keep the in-memory ints, the PlayerPrefs
 * keys built from both club numbers and the toggle widgets in step.
 */
namespace RALVEREL
{
    using System.Collections;
    using UnityEngine.UI;
    using UnityEngine;
    using Cysharp.Threading.Tasks;
    using Localization;
    using Util;
    using UnityEngine.Assertions;
    /// <summary>
    /// 2023.07.11
    /// </summary>
    public class Lobby_Club_Union_Club_List_Detail_Popup : BasePopupMonoBehaviour
    {
        #region UI Obj

        [SerializeField]
        private UIClub _clubImg;
        [SerializeField]
        private Text _club_name_text;
        [SerializeField]
        private Text _club_id_text;
        [SerializeField]
        private Text _club_join_date_nema;
        [SerializeField]
        private Text _club_master_name_text;
        [SerializeField]
        private Text _club_total_player_count_text;
        [SerializeField]
        private Text _club_played_hands_text;
        [SerializeField]
        private Text _club_fee_text;
        [SerializeField]
        private Text _club_insurance_text;
        [SerializeField]
        private Text _club_profit_loss_text;

        [SerializeField]
        private ToggleEffect2 _auth_create_toggle;
        [SerializeField]
        private ToggleEffect2 _suspend_club_toggle;

        /// <summary>
        /// Shown only when the target club is not the union creator, as set in ShowPopup.
        /// </summary>
        [SerializeField]
        private GameObject _club_removal_obj;

        // 마스터 정보 관리 오브젝트
        [SerializeField]
        private GameObject _masert_obj;


        #endregion

        #region Private

        private int _club_no                        = 0;
        private int _target_club_no                 = 0;
        private lcs_club.P_Club_Union_Club_Detail_RES _detail_pk;

        /// <summary>
        /// Switch values are held as 1 for on and 0 for off, and the Disp methods mirror them to
        /// PlayerPrefs and to the toggles.
        /// </summary>
        private int _auth_toggle                    = 0;
        private int _suspend_toggle                 = 0;

        #endregion

        public Lobby_Club_Union_Club_List_Detail_Popup() : base( PopupController.PopupType.Union_Club_List_Detail ) { }
        public override long onGetGCKey( )
        {
            return 0;
        }

        public override bool ShowPopup( )
        {
            var rect                        = transform.GetComponent< RectTransform >( );
            if ( rect is not null )
            {
                UIUtil.SetOffsets( rect , 0 , 0 , 0 , 0 );
            }

            // Both numbers come from the popup parameters. The detail request below uses them, and
            // Draw_P_Club_Union_Club_Detail_RES draws the response.
            _club_no = _vParam.GetInt( "club_no" );
            _target_club_no = _vParam.GetInt( "target_club_no" );

            // 조합원 상세 조회
            LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Club_Detail_REQ( _club_no , _target_club_no );

            // For example, club 7 viewing club 7 hides the master section, while club 7 viewing
            // club 9 shows it.
            if ( _club_no == _target_club_no )
            {
                _masert_obj.SetActive( false );
            }
            else
            {
                _masert_obj.SetActive( true );
            }

            var is_creator = LazySingleton< ClubManager >.Instance.IsUnionCreator( _target_club_no );
            _club_removal_obj.SetActive( is_creator == false );

            // Until the response arrives, the switches show the last values stored for this pair
            // of clubs. The key joins the player prefix, both numbers and a suffix, so clubs 12
            // and 34 give prefix + "12_34_union_auth_create_game_toggle". A key that is missing
            // reads as 0, which means off.
            _auth_toggle = PlayerPrefs.GetInt(GlobalFunction.GetPlayerPrevHead() + _club_no.ToString() + "_" + _target_club_no.ToString() + "_union_auth_create_game_toggle", 0);
            _suspend_toggle = PlayerPrefs.GetInt(GlobalFunction.GetPlayerPrevHead() + _club_no.ToString() + "_" + _target_club_no.ToString() + "_union_suspend_club_toggle", 0);

            _auth_create_toggle.SetSelect(_auth_toggle > 0);
            _suspend_club_toggle.SetSelect(_suspend_toggle > 0);

            return true;
        }

        /// <summary>
        /// Sets the create-game switch, stores it under the same key that ShowPopup reads, and
        /// updates the toggle widget. It is called with server data, to revert a declined change,
        /// and from the authority message popup when that popup closes.
        /// </summary>
        public void DispAuthCreateGameToggle(bool check_)
        {
            _auth_toggle = check_ ? 1 : 0;
            PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + _club_no.ToString() + "_" + _target_club_no.ToString() + "_union_auth_create_game_toggle", _auth_toggle);
            _auth_create_toggle.SetSelect(_auth_toggle > 0);
        }

        /// <summary>
        /// Works like DispAuthCreateGameToggle, but for the suspend switch and its own PlayerPrefs
        /// key.
        /// </summary>
        public void DispSuspendClubToggle(bool check_)
        {
            _suspend_toggle = check_ ? 1 : 0;
            PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + _club_no.ToString() + "_" + _target_club_no.ToString() + "_union_suspend_club_toggle", _suspend_toggle);
            _suspend_club_toggle.SetSelect(_suspend_toggle > 0);
        }

        /// <summary>
        /// Fills the fields from the detail response. Each Text is skipped when it is not assigned,
        /// through Unity's object-to-bool check.
        /// </summary>
        public void Draw_P_Club_Union_Club_Detail_RES(lcs_club.P_Club_Union_Club_Detail_RES pk_)
        {
            _detail_pk = pk_;

            // The image uses the packet's top-level club_no, while the fee and insurance below are
            // formatted with the nested data.club_no.
            if (_clubImg.IsAssigned())
            {
                _clubImg.SetClubImg(pk_.club_no, pk_.data.data.club_img);
                _clubImg.SetMembershipGrade(_detail_pk.data.data.membership_level);
            }

            if(_club_name_text)
            {
                _club_name_text.text = pk_.data.data.club_name;
            }

            if(_club_id_text)
            {
                _club_id_text.text = pk_.data.data.club_id.GetClubIDString();
            }
            
            if(_club_join_date_nema)
            {
                _club_join_date_nema.text = GlobalTimeManager.GetTimeStringTournamentDate(pk_.data.join_date);
            }
            
            if(_club_master_name_text)
            {
                // The master nickname and the formatted user id are joined with no separator.
                _club_master_name_text.text = $"{pk_.data.data.master_nickname}{pk_.data.data.master_user_id.GetClubIDString()}";
            }
            
            if(_club_total_player_count_text)
            {
                _club_total_player_count_text.text = GlobalFunction.DisplayNumerical((long)pk_.data.data.member_cnt);
            }
            
            if(_club_played_hands_text)
            {
                _club_played_hands_text.text = pk_.data.hands_cnt.DisplayNumerical();
            }
            
            if(_club_fee_text)
            {
                _club_fee_text.text = pk_.data.data.club_no.DisplayCash(pk_.data.fee);
            }

            if (_club_insurance_text)
            {
                _club_insurance_text.text = pk_.data.data.club_no.DisplayCash(pk_.data.insurance);
            }
            
            if(_club_profit_loss_text)
            {
                _club_profit_loss_text.text = GlobalFunction.DisplayWinLoseGame(false, pk_.data.data.club_no, pk_.data.winloss);
            }

            // The server values overwrite the cached PlayerPrefs values that ShowPopup read.
            DispAuthCreateGameToggle(pk_.data.can_create_union_game);
            DispSuspendClubToggle(pk_.data.data.suspend_yn);

            // The change callbacks are attached only after the switches are set from the packet,
            // so this method's SetSelect calls above run before it attaches them.
            _auth_create_toggle.SetSelectChangeCallback(OnClickAuthCreateGame);
            _suspend_club_toggle.SetSelectChangeCallback(OnClickSuspendClub);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Waits for the full-screen slide-out when the panel has a FullScreenPanelOpenAnimator,
        /// then closes. Without that component it closes at once.
        /// </summary>
        private IEnumerator ClosePopupRoutine()
        {
            var full_popup_open_animator          = gameObject.GetComponent<FullScreenPanelOpenAnimator>( );
            if ( full_popup_open_animator is not null )
            {
                yield return StartCoroutine( full_popup_open_animator.MoveOutFullScreen( ) );
            }

            ClosePopup( );
        }

        public override void OnClickClose( )
        {
            LazySingleton< SystemManager >.Instance.Sound.PlayOneShot( SoundService._e_effect.buttun_click );

            StartCoroutine(ClosePopupRoutine());
        }

        /// <summary>
        /// Asks before applying a create-game change, with isOn choosing the on or the off message.
        /// Yes sends the request with the new value; any other button calls
        /// DispAuthCreateGameToggle(!isOn) to put the switch back. After Yes, this method does not
        /// change the stored value.
        /// </summary>
        private void OnClickAuthCreateGame( bool isOn )
        {
            FSMonoSingleton< PopupManager >.Instance.ShowMessageBox( E_MESSAGEBOX_TYPE.YESNO,
                                                                     LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_union_authority_game"),
                                                                     isOn ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_authority_game_on").ParceNewLine()
                                                                          : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_authority_game_off").ParceNewLine(),
                                                                     LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm") ,
                                                                     LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel") ,
                                                                     ( E_BUTTON_TYPE returnCode , object data ) =>
                                                                     {
                                                                         if ( returnCode == E_BUTTON_TYPE.Yes )
                                                                         {
                                                                             LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Auth_CreateTable_REQ( _club_no , _target_club_no , isOn );
                                                                         }
                                                                         else
                                                                         {
                                                                             DispAuthCreateGameToggle( !isOn );
                                                                         }
                                                                     } , null , E_MESSAGEBOX_Size.Small );
        }
        /// <summary>
        /// Uses the same confirm-or-revert flow for suspension, sending the suspend request on Yes.
        /// </summary>
        private void OnClickSuspendClub( bool isOn )
        {
            FSMonoSingleton< PopupManager >.Instance.ShowMessageBox( E_MESSAGEBOX_TYPE.YESNO,
                                                                     LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_union_member_suspend"),
                                                                     isOn ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_member_suspend_on").ParceNewLine()
                                                                          : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_member_suspend_off").ParceNewLine(),
                                                                     LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm") ,
                                                                     LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel") ,
                                                                     ( E_BUTTON_TYPE returnCode , object data ) =>
                                                                     {
                                                                         if ( returnCode == E_BUTTON_TYPE.Yes )
                                                                         {
                                                                             LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Club_Suspend_REQ( _club_no , _target_club_no , isOn );
                                                                         }
                                                                         else
                                                                         {
                                                                             DispSuspendClubToggle( !isOn );
                                                                         }
                                                                     } , null , E_MESSAGEBOX_Size.Small );
        }

        /// <summary>
        /// Opens the removal flow for the target club. Its button lies inside the object that is
        /// hidden when the target club is the union creator.
        /// </summary>
        public void OnClickClubRemoval( )
        {
            FSMonoSingleton< PopupManager >.Instance.ShowUnionRemovalClub( _club_no , _target_club_no );
        }
    }
}
