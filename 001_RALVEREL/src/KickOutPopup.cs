/*
 * Confirmation popup for kicking a player from a game table. ShowPopup stores the table key and
 * user number from the parameters and shows avatar, flag, nickname and user id; the confirm
 * listener added in Start plays a click and sends the kick-out request with both stored values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    using Util;

    public class KickOutPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private UIAvatar _avatarUi = null;
        [SerializeField] private Text _nickname_text = null;
        [SerializeField] private Text _user_id_text = null;

        /// <summary>
        /// Read in ShowPopup and returned by onGetGCKey; 0 until the popup is shown.
        /// </summary>
        private long _gc_key = 0;
        private long _user_no = 0;

        public KickOutPopup() : base(PopupController.PopupType.InGameKickOut)
        {

        }

        protected override void Start()
        {
            base.Start();

            // Adds to any listeners already on _confirmButton; this listener itself does not close
            // the popup.
            _confirmButton.onClick.AddListener(OnClickKickOut);
        }
        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            _gc_key = _vParam.GetLong("gc_key");
            _user_no = _vParam.GetLong("user_no");

            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(
                    _vParam.GetString("nick_name"), 
                    _vParam.GetString("avata"),
                    (_e_user_membership)_vParam.GetInt("membership"));
                _avatarUi.SetFlag(_vParam.GetString("flag"));
            }

            _nickname_text.text = _vParam.GetString("nick_name");
            // Displayed as "(ID : " followed by the "user_id" parameter and ")".
            _user_id_text.text = string.Format("(ID : {0})", _vParam.GetString("user_id"));
            return true;
        }

        private void OnClickKickOut()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            // Uses the values stored by the last ShowPopup; before any show both are 0.
            LazySingleton<SocketManager>.Instance.Sender.game_P_Profile_Kick_Out_REQ(_gc_key, _user_no, "p9");
        }
    }
}
