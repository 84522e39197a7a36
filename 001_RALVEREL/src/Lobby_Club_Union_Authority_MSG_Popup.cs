/*
 * Shows a confirmation message about turning a target club's right to create union games on or
 * off, and sends that change to the server on confirm. ShowPopup must run first, because both
 * buttons use the two club numbers and the on/off flag it reads from the popup parameters. Closing
 * this popup puts the switch in the open club detail popup back to its value before the change.
 */
using Localization;
namespace RALVEREL
{
    using UnityEngine.UI;
    using UnityEngine;
    using Util;

    /// <summary>
    /// 2023.08.02
    /// </summary>
    public class Lobby_Club_Union_Authority_MSG_Popup : BasePopupMonoBehaviour
    {
        #region UI Obj

        [SerializeField] private Text _msg_text;

        #endregion

        #region Private

        private int _club_no                                = 0;
        private int _target_club_no                         = 0;
        private bool _is_on                                 = false;

        #endregion

        public Lobby_Club_Union_Authority_MSG_Popup() : base( PopupController.PopupType.Union_Auth_Create_Game_Msg ) { }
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

            _club_no = _vParam.GetInt( "club_no" );
            _target_club_no = _vParam.GetInt( "target_club_no" );

            // The "is_on" parameter must hold a boxed bool, because the unboxing cast throws if
            // the value is missing or of another type.
            _is_on = (bool)_vParam.GetObject( "is_on" );

            _msg_text.text                  = _is_on is true
                                              ? LazySingleton< Localization.LocalizationService >.Instance.GetTextByKey( "info_union_authority_game_on" ).ParceNewLine( )
                                              : LazySingleton< Localization.LocalizationService >.Instance.GetTextByKey( "info_union_authority_game_off" ).ParceNewLine( );

            return true;
        }

        public override void ClosePopup( bool auto_close_ = false )
        {
            base.ClosePopup( auto_close_ );
        }

        public override void OnClickClose( )
        {
            LazySingleton< SystemManager >.Instance.Sound.PlayOneShot( SoundService._e_effect.buttun_click );
            ClosePopup( );

            // Closing without confirming flips the detail popup's switch back. For example, when
            // is_on is true the switch is set to off, and this also rewrites the PlayerPrefs value
            // stored for it.
            var club_list_popup           = (Lobby_Club_Union_Club_List_Detail_Popup)FSMonoSingleton< PopupManager >.Instance.GetPopupByGCKey( PopupController.PopupType.Union_Club_List_Detail );
            if ( club_list_popup != null )
            {
                club_list_popup.DispAuthCreateGameToggle( !_is_on );
            }
        }

        public void OnClickConfirm( )
        {
            // Only sends the request and leaves this popup open.
            LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Auth_CreateTable_REQ( _club_no , _target_club_no , _is_on );
        }
    }
}
