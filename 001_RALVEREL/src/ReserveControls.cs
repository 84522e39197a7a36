/*
 * Shows one reserve checkbox that pre-selects fold or check/fold for the input controller's table.
 * The checked state and type are kept in ReserveInfoManager under the table's GC index, so they
 * outlive the checkbox being rebuilt, and each user toggle is also sent to the server. The methods
 * that need the table look it up by GC key and return when none is found.
 */
namespace RALVEREL {
    using UnityEngine.UI;
    using UnityEngine;
    using Localization;

    public class ReserveControls : MonoBehaviour
    {
        [SerializeField] GGCheckBox _reserve_cb;

        NHPLOInputController _inputController = null;
        //--------------------------------------------------------------------------------------------------   
        public void SetInputController(NHPLOInputController controller_) { _inputController = controller_; }

        //--------------------------------------------------------------------------------------------------
        public void SetButtonState(RevBtn_t type_, bool check_)
        {
            // Labels the box Fold for FOLD and Check/Fold for any other type, then records the
            // type and the check in ReserveInfoManager.
            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_inputController.GetGCKey());
            if (tableInfo == null) { return; }

            if (type_ == RevBtn_t.FOLD)
            {
                _reserve_cb.InitData(LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_fold"), check_);
            }
            else
            {
                _reserve_cb.InitData(LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_checkfold"), check_);
            }

            ReserveInfoManager.Instance.SetCheck(tableInfo.GetGCIndex(), type_, check_);
        }

        /// <summary>
        /// Hiding clears the stored reserve. Showing keeps a stored check only when its type
        /// matches, e.g. a checked FOLD is shown unchecked when check/fold is offered.
        /// </summary>
        public void SetReserve(bool show_, RevBtn_t type_ = RevBtn_t.none)
        {
            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_inputController.GetGCKey());
            if (tableInfo == null) { return; }

            if (show_ == false)
            {
                ReserveInfoManager.Instance.InitData(tableInfo.GetGCIndex());
                _reserve_cb.gameObject.SetActive(false);
                return;
            }
            SetButtonState(type_, ReserveInfoManager.Instance.GetReserveType(tableInfo.GetGCIndex()) == type_ ? ReserveInfoManager.Instance.GetReserveCheck(tableInfo.GetGCIndex()) : false);
            _reserve_cb.gameObject.SetActive(true);

        }

        public void HideReserve()
        {
            _reserve_cb.gameObject.SetActive(false);
        }

        /// <summary>
        /// A hidden box does nothing; a checked reserve is cancelled on the server with none before
        /// the box is cleared.
        /// </summary>
        public void OnRoundEnd()
        {
            if (false == _reserve_cb.gameObject.activeSelf)
                return;

            if (_reserve_cb.IsCheck())
            {
                SocketManager.Instance.Sender.game_P_Select_Reserve_Save_INFO(_inputController.GetGCKey(), RevBtn_t.none);
            }
            SetReserve(false);
        }

        public void OnClick()
        {
            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_inputController.GetGCKey());
            if (tableInfo == null) { return; }

            // Toggles the stored check, then sends the stored type when checking and none when
            // unchecking.
            bool reserveCheck = !(ReserveInfoManager.Instance.GetReserveCheck(tableInfo.GetGCIndex()));
            SetButtonState(ReserveInfoManager.Instance.GetReserveType(tableInfo.GetGCIndex()), reserveCheck);

            SocketManager.Instance.Sender.game_P_Select_Reserve_Save_INFO(_inputController.GetGCKey(), (reserveCheck == false)? RevBtn_t.none : ReserveInfoManager.Instance.GetReserveType(tableInfo.GetGCIndex()));
        }
    }
}
