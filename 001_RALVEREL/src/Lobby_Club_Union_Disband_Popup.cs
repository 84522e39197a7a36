/*
 * Asks for a 4-digit keypad entry to confirm disbanding the club's union, and sends the disband
 * request once the keypad completes. ShowPopup reads the club number from the popup parameters,
 * and Start configures the keypad.
 */
namespace RALVEREL
{
    using UnityEngine.UI;
    using UnityEngine;
    using Cysharp.Threading.Tasks;
    using Localization;
    using Util;

    /// <summary>
    /// 2023.07.11
    /// </summary>
    public class Lobby_Club_Union_Disband_Popup : FullPopupMonoBehaviour
    {
        #region UI Obj

        [SerializeField]
        private UISimpleKeyPad_Number _keypad;

        [SerializeField]
        private Text _disband_discription_text;

        #endregion

        #region Private

        private int _club_no                        = 0;
        #endregion

        public Lobby_Club_Union_Disband_Popup() : base(PopupController.PopupType.Union_Disband) { }

        protected override void Start( )
        {
            base.Start( );

            // Setting the same minimum and maximum fixes the entry at exactly 4 digits.
            _keypad.max_digit = 4;
            _keypad.min_digit = 4;

            _keypad.onComplete.AddListener( OnClickConfirm );
            _keypad.Clear( );
        }

        public override bool ShowPopup()
        {
            var rect           = transform.GetComponent<RectTransform>();
            if (rect is not null)
            {
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);
            }

            _club_no = _vParam.GetInt( "club_no" );

            // Joins two localized paragraphs with a blank line, then applies ParceNewLine to the
            // result.
            _disband_discription_text.text = $"{LazySingleton<LocalizationService>.Instance.GetTextByKey( "info_disband_union1" )}\n\n{LazySingleton<LocalizationService>.Instance.GetTextByKey( "info_disband_union2" )}".ParceNewLine( );

            return true;
        }

        /// <summary>
        /// Handles keypad completion by sending the club number together with the entered digits as
        /// a string. The long argument is not used.
        /// </summary>
        private void OnClickConfirm( string clubNo , long a )
        {
            LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Disband_REQ( _club_no , clubNo );
        }
    }
}
