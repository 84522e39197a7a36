/*
 * A confirmation popup for a raise. It shows the title, message and button text with the chip
 * amount from display data, and restores the checkbox from PlayerPrefs. On confirm it sends the
 * select request for the stored gc key, clears the table's pending select command, and saves the
 * checkbox state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameRaisePopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] Text _title_text;
        [SerializeField] Text _msg_text;
        [SerializeField] Text _btn_msg_text;
        [SerializeField] Toggle _check_box;

        private _e_select_flag _selectFlag;
        private long _betChip;

        private long _gc_key = -1;
        
        public InGameRaisePopup() : base(PopupController.PopupType.InGameRaise)
        {

        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _gc_key = _vParam.GetLong("gc_key");
            var dispData = _vParam.GetObject<IInGameChipDispData>("disp_data");
            _title_text.text = _vParam.GetString("title");
            _msg_text.text = _vParam.GetString("msg");
            _btn_msg_text.text = _vParam.GetString("btn_title") + " " + dispData.GetString(_btn_msg_text);
            _selectFlag = (_e_select_flag)_vParam.GetLong("select_flag");
            _betChip = _vParam.GetLong("bet_chip");

            // Any nonzero stored value checks the box; a missing key reads as 0, so the box starts
            // unchecked.
            _check_box.SetIsOnWithoutNotify(PlayerPrefs.GetInt("Inagme_Raise_PC", 0) == 0 ? false : true);

            return true;
        }

        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();

            var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            // The request is sent, and the checkbox saved, only while the table has info and a
            // pending select command; the popup closes either way.
            if (tableInfo != null && tableInfo.GetSelectCmd() != null && tableInfo.GetSelectCmd() != null)
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_Select_REQ(_gc_key, (uint)tableInfo.GetCmdState(), _e_bet_action.Normal, (uint)_selectFlag, _betChip, tableInfo.GetUsedTimeBankSecs());
                // Clearing the pending command after sending means a second confirm for the same
                // table finds none and sends nothing.
                tableInfo.SetSelectCmd(null);
                PlayerPrefs.SetInt("Inagme_Raise_PC", _check_box.isOn? 1: 0);
            }

            OnClickClose();
        }
    }
}
