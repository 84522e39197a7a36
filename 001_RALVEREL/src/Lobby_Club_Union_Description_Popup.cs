/*
 * Shows union guidance for a club and leads on to creating a new union or joining an existing one.
 * ShowPopup copies the club, union and master fields from the main packet in the parameters and
 * fills the guidance text from localization. Both action buttons pass only the club number on to
 * the next popup. Closing slides the panel out first when it carries a
 * FullScreenPanelOpenAnimator.
 */
namespace RALVEREL
{
    using System.Collections;
    using UnityEngine.UI;
    using UnityEngine;
    using Cysharp.Threading.Tasks;
    using Localization;
    using Util;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using UnityEngine.Assertions;

    /// <summary>
    /// 2023.07.11
    /// 연합을 만들어서 조합원을 모집하는 클럽 임원이 해당 팝업을 통해 연합 가입 안내 정보를 민을 수 있다
    /// </summary>
    public class Lobby_Club_Union_Description_Popup : BasePopupMonoBehaviour
    {
        #region UI Obj

        [SerializeField]
        private Text _description_text;

        #endregion

        #region Private

        private int _club_no                        = 0;
        /// <summary>
        /// The packet is passed under "Club_Union_Main_Before_RES" and must be present before
        /// ShowPopup reads its fields.
        /// </summary>
        private lcs_club.P_Club_Union_Main_Before_RES _union_main_pk;
        private string _union_name                  = string.Empty;
        private string _union_id                    = string.Empty;
        private string _master_user_id              = string.Empty;
        private string _master_nickname             = string.Empty;

        #endregion

        public Lobby_Club_Union_Description_Popup() : base(PopupController.PopupType.Union_Description) {}

        public override long onGetGCKey()
        {
            return 0;
        }
        
        public override bool ShowPopup()
        {
            var rect           = transform.GetComponent<RectTransform>();
            if (rect is not null)
            {
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);
            }

            _union_main_pk = (lcs_club.P_Club_Union_Main_Before_RES)_vParam.GetObject( "Club_Union_Main_Before_RES" );
            _club_no = _union_main_pk.club_no;
            _union_name = _union_main_pk.union_name;
            _union_id = _union_main_pk.uinon_id;
            _master_user_id = _union_main_pk.master_user_id;
            _master_nickname = _union_main_pk.master_nickname;

            // The text comes from one localization key with ParceNewLine applied, and does not
            // depend on the packet.
            _description_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey( "msg_union_description" ).ParceNewLine();

            return true;
        }    
        
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Runs the slide-out coroutine to its end before closing, so the popup stays until the
        /// animation finishes. Without the animator it closes at once.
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

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        //연합 만들기
        public void OnClickCreateUnion()
        {
            // Opens the create popup for this club; this method does not close this popup.
            FSMonoSingleton< PopupManager >.Instance.ShowUnionCreatePopup( _club_no );
        }
        
        //연합 가입
        public void OnClickJoinUnion()
        {
            // Opens the first join step, where a 4-digit union id is entered on a keypad.
            FSMonoSingleton< PopupManager >.Instance.ShowUnionJoin1Popup( _club_no );
        }
    }
}
