/*
 * Shows a sit-out checkbox for the local player's seat and reports its changes. InitData stores
 * the key and table and syncs the box, and each toggle change writes the choice into the seat and
 * sends it as a user option request. InitData must run before any change, because both paths read
 * _tableInfo.
 */
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    public class BtnSitout : MonoBehaviour
    {
        [SerializeField]
        private Toggle _check_box = null;

        private TableInfo	_tableInfo	= null;


        #region MonoBehaviour funcs.
        void Start()
        {
            _check_box.onValueChanged.AddListener((isOn) => OnClick());
        }
        #endregion

        public void InitData(long gc_key_, TableInfo tableInfo_)
        {
            _gc_key = gc_key_;
            _tableInfo = tableInfo_;
            DispBtn(true);
        }

        // Click
        public void OnClick()
        {
            SeatInfo seat = _tableInfo.GetMySeatInfo();
            if (null != seat) {
                seat._sitout_next_bb = _check_box.isOn;
                LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(_gc_key, gcd._e_user_option.sitout_next_turn, seat._sitout_next_bb);
            }

            DispBtn();
        }

        // display
        public void DispBtn(bool update_check_yn_ = false)
        {
            bool disp = false;
            bool check_yn = false;

            SeatInfo seat = _tableInfo.GetMySeatInfo();
            if (null != seat && seat.GetState(_e_seat_state_t.SD_SITDOWN))
            {
                disp = true;
                // The box is checked when the seat already sits out or a sit-out is still pending
                // from an earlier click.
                check_yn = seat.GetState(_e_seat_state_t.SD_SITOUT) || seat._sitout_next_bb;
            }

            _check_box.gameObject.SetActive(disp);
            if (disp)
            {
                // Only InitData passes true, so a click shows or hides the box without resetting
                // what the user just picked. The no-notify setter keeps OnClick from firing again.
                if (update_check_yn_) _check_box.SetIsOnWithoutNotify(check_yn);
            }
        }

        // variable
        private long	 _gc_key		 = -1;
    }
}
