/*
 * Shows a popup listing the player's locked games and lets the player pick some to rejoin. The
 * caller supplies the list under the "locklist" parameter. ShowPopup hands that list to the panel,
 * which builds the rows and tracks which ones are checked. Confirm, the select-game button and
 * try_connect all go through AddTables. AddTables passes the checked entries to the page UI, then
 * switches room when the push manager's tour and table numbers match a known index. The close
 * button first shows a message box, and the popup closes only when that box reports Yes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
public class LockListPopup : BasePopupMonoBehaviour
{
    //==================================================================================
    public LockListPopup() : base(PopupController.PopupType.LockList) { }
    //==================================================================================
    public override long onGetGCKey() {
        return 0;
    }
    //==================================================================================
    [SerializeField] private LockListPopup_panel _panel;
    //==================================================================================
    public override bool ShowPopup()
    {
        // Returns false when the game object is gone, so nothing below touches a destroyed object.
        if (gameObject == null)
            return false;
        RectTransform rt = this.transform.GetComponent<RectTransform>();
        if (rt != null)
            UIUtil.SetOffsets(rt);

        // The caller must have stored a list of lock entries under "locklist"; the cast and the
        // Count read below rely on it being present and of that type.
        List <lcs.P_CONN_LockList> locklist = (List<lcs.P_CONN_LockList>)_vParam.GetObject("locklist");
        int count = locklist.Count;
        // Passes -1 and 0 for the panel's key and user number; the panel's Init keeps only the
        // parent and the list.
        _panel.Init(this, -1, 0, locklist);

        LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup, -1);
        gameObject.SetActive(true);
        return true;
    }
    //==================================================================================
    void AddTables()
    {
        // Only rows the player checked come back, at most four, in the order they were checked.
        List<lcs.P_CONN_LockList> lists = _panel.GetSelectedLists();

        FSMonoSingleton<GameUIManager>.Instance.GetPageUI().AddTables(lists);
        // 일단 대기실 주면 다시 엔트리로 돌아감
        int gc_index = LazySingleton<TableInfoManager>.Instance.GetGCIndex(FSMonoSingleton<OneSignalPushManager>.Instance.GetTourNo(), FSMonoSingleton<OneSignalPushManager>.Instance.GetTableNo(), true);
        if (-1 != gc_index)
        {
            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(gc_index);
        }
    }
    //==================================================================================
    public void OnClickConfirm()
    {
        LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

        // The checked tables are handed over before the popup closes.
        AddTables();
        ClosePopup(false);
    }
    //==================================================================================
    public override void OnClickClose() {
        LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

        // Closing is not immediate: an OK message box is shown with OnCloseDlgCallback as its
        // handler, and that handler decides whether to close.
        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_info"), "We will safely return the amount tied to the game in progress.", null, null, new OnCloseMessageBox(this.OnCloseDlgCallback));
    }
     public void OnClickSelectGame()
    {
        // Adds the checked tables but leaves the popup open, unlike OnClickConfirm.
        AddTables();
    }
    //==================================================================================
    public void OnConfirmDlgCallback(E_BUTTON_TYPE returnCode)
    {
        // Only a Yes answer adds the checked tables through try_connect and closes; any other
        // button leaves the popup as it is.
        if (returnCode == E_BUTTON_TYPE.Yes)
        {
            try_connect();
            ClosePopup(false);
        }
    }
    //==================================================================================
    public void OnCloseDlgCallback(E_BUTTON_TYPE returnCode, object callback_data_)
    {
        // Any answer other than Yes keeps the popup open.
        if (returnCode == E_BUTTON_TYPE.Yes)
        {
            ClosePopup(false);
        }
    }
    //==================================================================================
    public bool try_connect()
    {
        AddTables();
        // Reports true whatever AddTables did.
        return true;
    }
}
}
