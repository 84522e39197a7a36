/*
 * Collects a union name for a club and sends the create request. The confirm button is enabled or
 * disabled as the name is typed, and the create click checks the length again before sending. Both
 * checks strip only zero-width spaces (U+200B) from the ends, so ordinary spaces count toward the
 * length.
 */
namespace RALVEREL
{
    using System;
    using UnityEngine.UI;
    using UnityEngine;
    using Cysharp.Threading.Tasks;
    using Localization;
    using Util;
    using Newtonsoft.Json;
    using UnityEngine.Assertions;

    /// <summary>
    /// 2023.07.11
    /// 연합 만들기 팝업
    /// </summary>
    public class Lobby_Club_Union_Create_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private InputField _create_union_name_input_field;
        [SerializeField]
        private GGButtonEx _ok_btn;
        private int _club_no                        = 0;
        public Lobby_Club_Union_Create_Popup() : base(PopupController.PopupType.Union_Create) {}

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

            _club_no = _vParam.GetInt( "club_no" );

            _create_union_name_input_field.text = "";

            return true;
        }    
        
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        
        //연합 이름 인풋 값 변경시 확인 버튼 활성화 여부
        public void OnChangedUnionName()
        {
            // Here true means the button gets disabled.
            bool bInterAble =   false;

            var unionName = _create_union_name_input_field.text.Trim('\u200B');

            // For example, "" or "abc" disables the button and "abcd" enables it; this check has
            // no upper length limit.
            if (string.IsNullOrEmpty(unionName) || unionName.Length < 4)
                bInterAble = true;

            _ok_btn.SetDisable(bInterAble);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickCreateUnion()
        {
            var unionName = _create_union_name_input_field.text.Trim('\u200B');

            // A name that is empty after trimming, such as input made only of zero-width spaces,
            // shows the no-name toast.
            if(unionName.Length == 0 || string.IsNullOrEmpty(unionName))
            {
                FSMonoSingleton< PopupManager >.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_union_no_name"));
                return;
            }

            if(!string.IsNullOrEmpty(unionName))
            {
                // Accepted lengths are 4 to 16 UTF-16 chars inclusive; for example, 3 or 17 chars
                // show the error toast and nothing is sent.
                if( unionName.Length < 4 || unionName.Length > 16 )
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage( LazySingleton<LocalizationService>.Instance.GetTextByKey( "-200451" ) );
                    return;
                }
            }

            // Sends the trimmed name, not the raw field text.
            LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Create_REQ(_club_no, unionName);
        }

    }
}
