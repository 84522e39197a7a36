using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    /// <summary>
    /// Straddle toggle for the local player's seat, beside BtnSitout: the checkbox mirrors "post the
    /// first straddle" and is only shown while the player is seated at a table whose club data
    /// allows straddle. The server's answer (Change_User_Option_RES) sets the seat's flag.
    /// </summary>
    public class BtnStraddle : MonoBehaviour
    {
        [SerializeField]
        private Toggle _check_box = null;

        private TableInfo _tableInfo = null;
        private long _gc_key = -1;

        void Start()
        {
            _check_box.onValueChanged.AddListener((isOn) => OnClick());
        }

        public void InitData(long gc_key_, TableInfo tableInfo_)
        {
            _gc_key = gc_key_;
            _tableInfo = tableInfo_;
            DispBtn(true);
        }

        public void OnClick()
        {
            if (null == _tableInfo)
                return;

            SeatInfo seat = _tableInfo.GetMySeatInfo();
            if (null != seat)
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(_gc_key, gcd._e_user_option.first_straddler, _check_box.isOn);
            }

            DispBtn();
        }

        public void DispBtn(bool update_check_yn_ = false)
        {
            bool disp = false;
            bool check_yn = false;

            SeatInfo seat = null != _tableInfo ? _tableInfo.GetMySeatInfo() : null;
            bool straddle_table = null != _tableInfo && null != _tableInfo._club_data_info && _tableInfo._club_data_info.straddle_yn;
            if (straddle_table && null != seat && seat.GetState(_e_seat_state_t.SD_SITDOWN))
            {
                disp = true;
                check_yn = seat.IsStraddle;
            }

            _check_box.gameObject.SetActive(disp);
            if (disp && update_check_yn_)
            {
                _check_box.SetIsOnWithoutNotify(check_yn);
            }
        }
    }
}
