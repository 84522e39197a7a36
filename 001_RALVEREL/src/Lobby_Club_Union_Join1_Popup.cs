/*
 * Takes a 4-digit union id from a keypad and sends a pre-join lookup for the club read from the
 * popup parameters.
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
    public class Lobby_Club_Union_Join1_Popup : FullPopupMonoBehaviour
    {
        #region UI Obj

        [SerializeField]
        private UISimpleKeyPad_Number _keypad;

        #endregion

        #region Private

        private int _club_no = 0;

        #endregion

        public Lobby_Club_Union_Join1_Popup() : base( PopupController.PopupType.Union_Join1 ) { }

        protected override void Start( )
        {
            base.Start( );

            // Equal limits make the id exactly 4 digits; the completion handler is attached here
            // in Start.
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

            return true;
        }

        /// <summary>
        /// Sends the keypad entry as the union id, together with the club number. The long argument
        /// is not used.
        /// </summary>
        private void OnClickConfirm( string unionId , long a )
        {
            LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Join_Before_REQ( _club_no , unionId );
        }
    }
}
