/*
 * Shows the name of a newly created union, read from the popup parameters, with a close button
 * that plays the click sound and closes the popup.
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
    public class Lobby_Club_Union_Create_Complete_Popup : BasePopupMonoBehaviour
    {
        #region UI Obj
        
        // 연합이름
        [SerializeField]
        private Text _create_union_name_text;

        #endregion

        #region Private

        private int _club_no                        = 0;

        #endregion

        public Lobby_Club_Union_Create_Complete_Popup() : base(PopupController.PopupType.Union_Create_Complete) {}

        public override long onGetGCKey()
        {
            return 0;
        }
        
        /// <summary>
        /// Calls UIUtil.SetOffsets with 0 for all four offsets of the panel's RectTransform, then
        /// reads the club number and the "union_name" text from the parameters. Always returns
        /// true.
        /// </summary>
        public override bool ShowPopup()
        {
            var rect           = transform.GetComponent<RectTransform>();
            if (rect is not null)
            {
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);
            }

            _club_no = _vParam.GetInt( "club_no" );
            // The name is shown exactly as passed in, with no formatting.
            _create_union_name_text.text = _vParam.GetString( "union_name" );

            return true;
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
    }
}
