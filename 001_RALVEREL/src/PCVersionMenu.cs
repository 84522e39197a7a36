/*
 * Title bar for the multi-process window. It shows a maximize or restore button based on the Win32
 * window placement and forwards window and layout clicks to MultiProcessHelper. Settings clicks go
 * to the game table found through App.GcKey. It switches the title between an image and text, and
 * shows host options from the club role. Start registers the menu with MultiProcessHelper, but
 * only in multi-process mode; otherwise it hides itself and the game client panel.
 */
using UnityEngine;
using RALVEREL;
using WinAPI;
using System.Runtime.InteropServices;
using System;
using Util;

public class PCVersionMenu : MonoBehaviour
{
    public const float Height = 31f;
    
    [SerializeField] private RectTransform _titleSetRectTransform;
    [SerializeField] private GameObject _maximize_obj;
	[SerializeField] private GameObject _restore_obj;
	[SerializeField] private GameObject _frame_title_img;
	[SerializeField] private CanvasGroup _canvasGroup;
	[SerializeField] private UnityEngine.UI.Text _frame_title_text;
	[SerializeField] private GameObject _game_client_panel;
	[SerializeField] private GameObject _host_option_obj;
    [SerializeField] private GameObject _dim_obj;
    
    /// <summary>
    /// These insets and frame sizes come in big and small pairs. The big one is used when the host
    /// options are shown.
    /// </summary>
    [Space]
    [SerializeField] private float titleRightOnBig;
    [SerializeField] private float titleRightOnSmall;
    [SerializeField] private int frameSizeBig;
    [SerializeField] private int frameSizeSmall;
    
    void Awake()
    {
        // This runs before Start registers the menu. If MultiProcessHelper has no window handle
        // yet, the maximize button is shown.
        UpdateMaximizeBtn();
        
        if (_dim_obj.IsAssigned()) _dim_obj.SetActive(App.IsMultiGame());
    }

    void Start()
    {
        if (!App.IsMultiProcess())
		{
            this.gameObject.SetActive(false);
            _game_client_panel.SetActive(false);
            return;
        }

        this.gameObject.SetActive(true);
        _game_client_panel.SetActive(App.IsMultiGame());

        MultiProcessHelper.SetMenu(this);
    }

    public int GetFrameSize()
    {
        // The result follows the host option object's active state, which UpdateGameClientBtn sets
        // last.
        return _host_option_obj.activeSelf ? frameSizeBig : frameSizeSmall;
    }

    public void UpdateMaximizeBtn()
    {
        // This stays false when the handle is zero, so a missing window counts as not maximized.
        bool is_full_screen = false;

        IntPtr window_handle = MultiProcessHelper.GetHandle();

        if(IntPtr.Zero != window_handle)
        {
            WINDOWPLACEMENT window_placement = new WINDOWPLACEMENT();
            // The Win32 WINDOWPLACEMENT contract requires Length to hold the struct size before
            // GetWindowPlacement is called.
            window_placement.Length = Marshal.SizeOf(window_placement);

            Win32.GetWindowPlacement(window_handle, ref window_placement);

            is_full_screen = (window_placement.Command == ShowWindowCommand.Maximized);
        }
        
        _maximize_obj.SetActive(!is_full_screen);
		_restore_obj.SetActive(is_full_screen);
    }

    public void OnMaximize()
    {
        WINDOWPLACEMENT window_placement = new WINDOWPLACEMENT();
        window_placement.Length = Marshal.SizeOf(window_placement);

        Win32.GetWindowPlacement(MultiProcessHelper.GetHandle(), ref window_placement);

        // This toggles. It asks for a maximize when the window is not maximized now, and a restore
        // when it is.
        MultiProcessHelper.MenuMaximize(window_placement.Command != ShowWindowCommand.Maximized);
    }

    public void OnMinimize()
    {
        MultiProcessHelper.MenuMinimize();
    }

    public void OnClose()
    {
        MultiProcessHelper.MenuClose();
    }

    public void OnToLobby()
    {
        MultiProcessHelper.SendShowLobby();
    }

    public void OnLayoutCascade()
    {
        MultiProcessHelper.MenuLayoutCascade();
    }

    public void OnLayoutTile()
    {
        MultiProcessHelper.MenuLayoutTile();
    }

    public void OnClickTableGameSetting()
    {
        // If either the table info or its game table is missing, the click does nothing.
        var table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(App.GcKey);
        if (table_info != null)
        {
            var game_table = table_info.GetGameTable();
            if (game_table != null)
                game_table.OnClickTableGameSetting();    
        }
    }

    public void OnClickHostSetting()
    {
        var table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(App.GcKey);
        if (table_info != null)
        {
            var game_table = table_info.GetGameTable();
            if (game_table != null)
                game_table.OnClickHostSetting();    
        }
    }

    public void SetFrameTitle(string title_)
	{
        // A null, empty or whitespace title shows the title image and hides the text.
        if (string.IsNullOrWhiteSpace(title_))
		{
            _frame_title_img.SetActive(true);
            _frame_title_text.gameObject.SetActive(false);
            return;
        }

        _frame_title_img.SetActive(false);
        _frame_title_text.gameObject.SetActive(true);

        _frame_title_text.SetTextWithEllipsis(title_);
    }

    public void UpdateGameClientBtn(long gc_key_)
	{
        var table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
        if (table_info == null)
            return;

        // `&&` binds tighter than `||`. So a host is a master or manager whose club union value is
        // 0 or less, or anyone whose table allows union games. For example, a manager with union
        // value 3 is a host only if IsCanMakeUnionGame is true.
        var is_host = ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(table_info.GetClubNo()))
            && 0 >= LazySingleton<ClubManager>.Instance.get_club_union(table_info.GetClubNo()) || table_info.IsCanMakeUnionGame();

        _host_option_obj.SetActive(is_host);
        // Hosts get the big-frame right inset on offsetMax.x; the negative value insets from the
        // right edge.
        _titleSetRectTransform.offsetMax = new Vector2(is_host ? -titleRightOnBig : -titleRightOnSmall, _titleSetRectTransform.offsetMax.y);
    }

    public void SetActivate(bool active_yn_)
    {
        // An inactive window dims the bar to half opacity without hiding it.
        _canvasGroup.alpha = active_yn_ ? 1.0f : 0.5f;
    }

    public void SetGameEnterComplete()
    {
        // The dim object is optional, so it is checked before use. It also starts active only for
        // multi-game in Awake.
        if(_dim_obj.IsAssigned()) _dim_obj.SetActive(false);    
    }
}
