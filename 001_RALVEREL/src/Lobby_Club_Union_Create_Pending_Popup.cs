/*
 * Shows a union creation request that is still pending, across three panels used as steps, with
 * exactly one panel active at a time. Both name texts come from the union main packet passed in
 * the popup parameters. OnClickCancelCreation moves to the second panel and OnClickConfirmThird
 * moves to the third. OnClickConfirm sends the creation cancel request for that packet's club.
 */
namespace RALVEREL
{
    using UnityEngine.UI;
    using UnityEngine;
    using Cysharp.Threading.Tasks;
    using Localization;
    using Util;
    using Newtonsoft.Json;
    using UnityEngine.Assertions;

    /// <summary>
    /// 2023.07.11
    /// </summary>
    public class Lobby_Club_Union_Create_Pending_Popup : BasePopupMonoBehaviour
    {
        #region UI Obj

        // 연합등록 대기중인 연합이름
        [SerializeField]
        private Text _first_create_union_name_text;

        // 연합등록 철회할 때 연합이름
        [SerializeField]
        private Text _second_create_union_name_text;

        [SerializeField]
        private GameObject _panel_first_obj;

        [SerializeField]
        private GameObject _panel_second_obj;

        [SerializeField]
        private GameObject _panel_third_obj;

        #endregion

        #region Private

        /// <summary>
        /// The packet is passed under "Club_Union_Main_Before_RES". ShowPopup needs it to be
        /// present, because reading club_no from null throws.
        /// </summary>
        private lcs_club.P_Club_Union_Main_Before_RES _union_main_pk;
        private int _club_no                        = 0;

        #endregion

        public Lobby_Club_Union_Create_Pending_Popup() : base(PopupController.PopupType.Union_Create_Pending) {}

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

            _first_create_union_name_text.text = _union_main_pk.union_name;
            _second_create_union_name_text.text = _union_main_pk.union_name;

            // Every opening starts again at the first panel.
            CreateUnionPendingStep1();

            return true;
        }

        /// <summary>
        /// Each step method activates one panel and hides the other two, so exactly one panel is
        /// visible after any call.
        /// </summary>
        public void CreateUnionPendingStep1()
        {
            _panel_first_obj.SetActive( true );
            _panel_second_obj.SetActive( false );
            _panel_third_obj.SetActive( false );
        }

        public void CreateUnionPendingStep2()
        {
            _panel_first_obj.SetActive( false );
            _panel_second_obj.SetActive( true );
            _panel_third_obj.SetActive( false );
        }

        public void CreateUnionPendingStep3()
        {
            _panel_first_obj.SetActive( false );
            _panel_second_obj.SetActive( false );
            _panel_third_obj.SetActive( true );
        }
                
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickCancelCreation( )
        {
            CreateUnionPendingStep2();
        }

        /// <summary>
        /// Closes without sending any request.
        /// </summary>
        public void OnClickCancel( )
        {
            ClosePopup();
        }

        public void OnClickConfirmThird( )
        {
            CreateUnionPendingStep3();
        }

        /// <summary>
        /// Sends the cancel request for the club from the packet and leaves the panels and the
        /// popup as they are.
        /// </summary>
        public void OnClickConfirm( )
        {
            LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Create_Cancel_REQ( _club_no );
        }
    }
}
