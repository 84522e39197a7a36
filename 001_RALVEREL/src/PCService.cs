/*
 * Runs the Windows desktop build in one of two roles, picked from the command line: a main process
 * that launches and manages one child process per game table, or a child game process bound to one
 * table. Both roles pass packets through a WM_COPYDATA channel, which WndProc hands to recv_func.
 * In the main role, lobby and game segments coming from children are re-encoded and sent to the
 * server sockets, and local commands are handled in process_local. The shared state is _model's
 * argument block and its process list, which StartProcess fills and DestroyWindow empties.
 * Initialize must run first, because it fixes the process type that nearly every other method
 * branches on.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using UnityEngine;
using UnityEngine.Events;

using RALVEREL.Rum;
using RALVEREL.tour;
using hs_network;
using static RALVEREL.local_sys;
using Util;
using WinAPI;
using Localization;

using Debug = UnityEngine.Debug;
using Application = UnityEngine.Application;

namespace RALVEREL
{
    /// <summary>
    /// One instance serves both roles; each branch reads App's process type. The constructor
    /// registers with LifeCycleSystem so the update, life cycle and termination callbacks arrive.
    /// </summary>
    public class PCService : IManualUpdate, ILifeCycleUnit, IManualAppTerminated
    {
        /// <summary>
        /// Holds the launch arguments filled by CheckArgument and, in the main role, the list of
        /// launched table processes that StartProcess, DestroyWindow, SendAll and the local
        /// handlers all index into.
        /// </summary>
        private WinModel _model = new WinModel();
        /// <summary>
        /// Native window wrapper: Initialize gives it WndProc, its handle becomes the transfer's
        /// source window, and unhandled messages fall back to its own WndProc.
        /// </summary>
        private Window _window = new Window();
        /// <summary>
        /// Inter-process packet channel; a channel must be created for a gc key (create_channel)
        /// before packets for that key can be sent through it.
        /// </summary>
        private PKObjTransfer _transfer = new PKObjTransfer();

        /// <summary>
        /// Taken only in the main role; when MutexHelper.TryCreateNew fails, Initialize calls
        /// ApplicationQuit and returns.
        /// </summary>
        private Mutex _mutex;

        /// <summary>
        /// Enabled in Initialize; in the game role, ManualUpdate acts only when IsReady reports
        /// true and then resets it with SetNow, so the main-window lookup runs at the timer's pace
        /// instead of every frame.
        /// </summary>
        private DateTimer _checkAliveMCTimer = new DateTimer(1f,true,false);

        /// <summary>
        /// Menu UI supplied later through SetMenu; it may be null or destroyed, so every use checks
        /// it first, and WndProc falls back to a 95-pixel button area when it is null.
        /// </summary>
        private PCVersionMenu _pc_menu;

        /// <summary>
        /// Mirrors the window's active flag; SMART_FOCUS handling and SendSmartFocus use it to
        /// decide whether this process raises a window itself.
        /// </summary>
        public bool IsActivated { get { return _window.activeSelf; } }

        public _s_argument Arguments { get { return _model.Arguments; } }

        /// <summary>
        /// Set by ManualAppTerminated; IsAlive reports its inverse to the life cycle system.
        /// </summary>
        private bool _appTerminated;

        public PCService()
        {
            _appTerminated = false;

            LifeCycleSystem.Register(this);
        }

        public bool IsAlive()
        {
            return !_appTerminated;
        }

        public System.IntPtr Handle
        {
            get
            {
                // Gives IntPtr.Zero rather than throwing when the wrapper is missing.
                if (_window == null)
                    return System.IntPtr.Zero;

                return _window.Handle;
            }
        }

        /// <summary>
        /// In the editor only logging and RumManager start, with no argument parsing, window or
        /// mutex. Outside it the steps run in order, and any failed step or exception ends in
        /// ApplicationQuit, which quits the main role or sends a close request from a game process.
        /// </summary>
        public void Initialize()
        {
            if (App.IsEditor())
            {
                LazySingleton<LogWriter>.Instance.Initialize();
                FSMonoSingleton<RumManager>.Instance.Initialize();
                return;
            }

            bool isGameClient;

            try
            {
                // False means the argument count matched none of the accepted shapes (1, 2, 5, 6
                // or 17 entries).
                if (CheckArgument(out isGameClient) == false)
                {
                    ApplicationQuit();
                    return;
                }

                // Must be set before anything below that calls App.IsMultiMain or IsMultiGame,
                // including the mutex check and InitializeWindow.
                App.SetAppProcessType(isGameClient ? ProcessType.MultiGame : ProcessType.MultiMain);

                // In the horizontal layout the default resolution becomes 1700 by 1200 before
                // InitializeWindow sizes the window from the style's default area.
                if (App.IsHorizontal())
                    ScreenSystem.SetDefaultResolution(1700f, 1200f);

                // Removed again in ManualAppTerminated.
                ScreenSystem.OnUpdateRect.AddListener(OnChangeWindowSize);

                LazySingleton<LogWriter>.Instance.Initialize();

                FSMonoSingleton<RumManager>.Instance.Initialize();

                _checkAliveMCTimer.enabled = true;

                // Only the main role takes the mutex; game processes run alongside it without one.
                if (App.IsMultiMain() && MutexHelper.TryCreateNew(out _mutex) == false)
                {
                    ApplicationQuit();
                    return;
                }

                // Fails in the game role when no window is found for the main process id from the
                // arguments.
                if (InitializeWindow() == false)
                {
                    ApplicationQuit();
                    return;
                }

                // Reached only when every earlier step passed.
                WinUtils.SetAdministrator(DataManager.ProjectName);

            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                ApplicationQuit();
            }

            // A separate try so that a failure here is ignored rather than quitting; it also runs
            // after an exception in the first block, because that catch does not return, while the
            // early returns skip it.
            try
            {
                if (App.IsMultiMain())
                    WinUtils.AddRemoveRuleRecursive(WinUtils.CurrentDirectory);
            }
            catch { }
        }

        /// <summary>
        /// Only the game role does work here. When the timer is ready, it looks up the window of
        /// the main process recorded in mc_process_id; a zero handle means the main process has no
        /// window, and this process then destroys its own window.
        /// </summary>
        public void ManualUpdate(float deltaTime)
        {
            if (App.IsMultiGame())
            {
                if (_checkAliveMCTimer.IsReady() == false)
                    return;

                _checkAliveMCTimer.SetNow();

                if (_window != null)
                {
                    IntPtr center_handle = _window.GetHandleByProcessId(_model.Arguments.mc_process_id);
                    if (center_handle.ToInt32() == 0)
                        _window.TryDestroy();
                }
            }
        }

        /// <summary>
        /// Undoes the listeners added in Initialize and InitializeWindow so no callbacks reach this
        /// object after termination.
        /// </summary>
        public void ManualAppTerminated()
        {
            _appTerminated = true;

            if (_window != null)
                _window.OnChangeActiveState.RemoveListener(OnChangeActiveState);

            ScreenSystem.OnUpdateRect.RemoveListener(OnChangeWindowSize);
        }

        // Client
        public void AddTable()
        {
            // Game role: forwards the table fields parsed by CheckArgument to the page UI.
            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().AddTable(_model.Arguments.club_no, _model.Arguments.si_no, _model.Arguments.gs_no, _model.Arguments.tour_no, _model.Arguments.table_no, _model.Arguments.max_seat, _model.Arguments.final_table_yn, _model.Arguments.bounty_type);
        }

        /// <summary>
        /// Returns whatever the model finds for the key; callers such as Send and SendSmartFocus
        /// check for null.
        /// </summary>
        public _s_process GetProcessInfo(long gcKey) { return _model.GetProcessInfoByGcKey(gcKey); }

        //--------------------------------------------------------------------------------------------------------------
        // patcher update

        private void do_patcher_update(int argumentLength, int updaterProcessID)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    string temp_dir = Path.Combine(Environment.CurrentDirectory, "tmp");
                    string temp_launcher_exe = Path.Combine(temp_dir, "launcher.exe");
                    string cur_launcher_exe = Path.Combine(Environment.CurrentDirectory, "launcher.exe");

                    if (Directory.Exists(temp_dir) == false)
                        return;

                    // 런쳐가 업데이트되지 않았으면 폴더 삭제
                    if (File.Exists(temp_launcher_exe) == false)
                    {
                        WinUtils.DeleteDirectory(temp_dir);
                        return;
                    }

                    // 런쳐 실행 혹은 업데이트 런쳐 실행 종료 대기
                    while (MutexHelper.IsLauncherExist())
                        Thread.Sleep(300);

                    // 업데이트 런쳐가 없이 업데이트
                    File.Copy(temp_launcher_exe, cur_launcher_exe, true);

                    // 폴더 삭제
                        WinUtils.DeleteDirectory(temp_dir);
                }
                catch (System.Exception e)
                {
                }
            });
        }

        /// <summary>
        /// Accepted counts include the executable path at index 0. 1 or 5 entries select the main
        /// role; 2 or 6 select the main role plus the patcher update; 17 select the game role.
        /// StartProcess writes 11 positional values plus "-screen-width W -screen-height H
        /// -popupwindow" (5 more), which with the path gives 17.
        /// </summary>
        private bool CheckArgument(out bool isGameClient)
        {
            isGameClient = false;

            string[] runs;
            runs = Environment.GetCommandLineArgs();

            // Null arguments are rejected before the registry write.
            if (runs == null)
                return false;

            // Stores the running version under the current user on every call that gets past the
            // null check, whatever the argument count.
            Microsoft.Win32.RegistryKey rgkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\AlraNoLauncher");
            if (rgkey != null)
                rgkey.SetValue("AppVersion", Application.version);

            if (1 == runs.Length || 5 == runs.Length)
                return true;

            if ((2 == runs.Length || 6 == runs.Length))
            {
                // Convert.ToInt32 throws on a non-numeric runs[1]; Initialize's catch then quits.
                do_patcher_update(runs.Length, System.Convert.ToInt32(runs[1]));
                return true;
            }

            // Logged only for counts other than 1, 2, 5 and 6.
            HSDebug.Log(MethodBase.GetCurrentMethod().ReflectedType.Name, "argument count:{0}", runs.Length);
            if (runs.Length != 17)
                return false;

            // runs[2], the gc index passed by StartProcess, is not read; runs[11] is the value
            // IssueGCIndex produced, later used modulo 4 for window placement.
            App.GcKey = System.Convert.ToInt64(runs[1]);
            App.GcPositionIndex = System.Convert.ToInt32(runs[11]);
            _model.Arguments.mc_process_id = System.Convert.ToInt32(runs[3]);
            _model.Arguments.club_no = System.Convert.ToInt32(runs[4]);
            _model.Arguments.si_no = (_e_si_no)System.Convert.ToInt32(runs[5]);
            _model.Arguments.gs_no = System.Convert.ToInt32(runs[6]);
            _model.Arguments.tour_no = System.Convert.ToInt32(runs[7]);
            _model.Arguments.table_no = System.Convert.ToInt32(runs[8]);
            _model.Arguments.max_seat = System.Convert.ToInt32(runs[9]);
            // Only the value 1 gives true; any other number gives false.
            _model.Arguments.final_table_yn = (1 == System.Convert.ToInt32(runs[10])) ? true : false;
            isGameClient = true;
            return true;
        }

        /// <summary>
        /// The order matters. The style is chosen first, so CurrentStyle below reflects it. The
        /// transfer's source handle is set only once the window exists. In the game role a channel
        /// to the main process's window is created under App.GcKey, and the method returns false
        /// when that window is not found.
        /// </summary>
        private bool InitializeWindow()
        {
            ScreenSystem.CurrentStyleType = App.IsHorizontal() ? ScreenStyleType.WinGame : ScreenStyleType.WinMain;

            _window.Initialize(_model, WndProc);
            _window.OnChangeActiveState.AddListener(OnChangeActiveState);

            _transfer.source_wnd_hwnd = _window.hMainWindow.Handle;
            _transfer.recv_func = recv_func;

            if (App.IsMultiMain() == false)
            {
                IntPtr center_handle = _window.GetHandleByProcessId(_model.Arguments.mc_process_id);

                if (center_handle.ToInt32() == 0)
                    return false;

                _transfer.create_channel(App.GcKey, center_handle);
            }

            // Example: a 1920x1080 work area at (0,0) with a 1700x1200 default area gives
            // center_position (110, -60).
            Rect rect = Rect.zero;
            //work 사용자가 설정 해 놓은 작업화면 영역
            Rect workArea = _window.GetNearestMonitorArea(_window.Handle);

            Vector2 defaultArea = ScreenSystem.CurrentStyle.DefaultScreenArea;

            Vector2 center_position = new Vector2(workArea.x + workArea.width / 2f - defaultArea.x / 2f, workArea.y + workArea.height / 2f - defaultArea.y / 2f);

            // The main window is centred on the nearest monitor's work area. A game window is
            // placed by cascade slot GcPositionIndex % 4, so indexes 0 and 4 share a slot, as do 1
            // and 5.
            if (App.IsMultiMain())
                //최초 실행 Center Popup 위치
                rect = new Rect(center_position.x, center_position.y, defaultArea.x, defaultArea.y);
            else
                //최초 실행 GameClient Popup 위치
                _window.GetCascadePosition(ScreenSystem.Styles[ScreenStyleType.WinGame]
                    , App.GcPositionIndex % 4
                    , center_position.x, center_position.y
                    , ref rect);

            _window.MoveWindow(rect, true);

            return true;
        }



        /// <summary>
        /// Barycentric test: the point is inside the triangle, or on its edge, when all three
        /// weights are non-negative. Example: triangle (0,0),(20,0),(0,20) and point (5,5) give a
        /// denominator of 400, alpha 0.5, beta 0.25 and gamma 0.25, so true; point (15,15) gives
        /// alpha -0.5, so false.
        /// </summary>
        private bool IsInTriangle(Vector2 p1_, Vector2 p2_, Vector2 p3_, Vector2 p_)
        {

            var alpha = ((p2_.y - p3_.y) * (p_.x - p3_.x) + (p3_.x - p2_.x) * (p_.y - p3_.y)) /
                        ((p2_.y - p3_.y) * (p1_.x - p3_.x) + (p3_.x - p2_.x) * (p1_.y - p3_.y));
            var beta = ((p3_.y - p1_.y) * (p_.x - p3_.x) + (p1_.x - p3_.x) * (p_.y - p3_.y)) /
                       ((p2_.y - p3_.y) * (p1_.x - p3_.x) + (p3_.x - p2_.x) * (p1_.y - p3_.y));
            var gamma = 1.0f - alpha - beta;

            if (alpha >= 0 && beta >= 0 && gamma >= 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Handles hit testing, frame sizing, close, copy-data and destroy itself; every other
        /// message, and the cases that break out of the switch, go to the wrapper's WndProc.
        /// </summary>
        private IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            switch ((WM)msg)
            {
                case WM.NCHITTEST:
                    {
                        // Default hit testing runs first; only a result of HTCLIENT is
                        // reclassified below, which gives the window custom resize edges and a
                        // drag strip.
                        IntPtr hit = Win32.DefWindowProc(hWnd, msg, wParam, lParam);

                        WINDOWPLACEMENT windowPlacement = new WINDOWPLACEMENT();
                        windowPlacement.Length = Marshal.SizeOf(windowPlacement);

                        Win32.GetWindowPlacement(_window.Handle, ref windowPlacement);

                        // Screen coordinates of the cursor, taken from the low and high parts of
                        // lParam and compared against the window rectangle in the same screen
                        // space.
                        Vector2 c = new Vector2(Macro.LOINT16((int)lParam), Macro.HIINT16((int)lParam));

                        // Checks run in a fixed order: 20-pixel corner triangles, then 3-pixel
                        // side bands, then 3-pixel top and bottom bands, then a 31-pixel caption
                        // strip. With the window at left 100, top 100, a cursor at (105,103) falls
                        // in the top-left triangle and gives HTTOPLEFT, although it also lies in
                        // the top band; (150,102) gives HTTOP; (150,120) is tested against the
                        // caption strip.
                        if ((int)hit == Win32.HTCLIENT)
                        {
                            RECT compund_rect;
                            Win32.GetWindowRect(_window.hMainWindow.Handle, out compund_rect);
                            if (IsInTriangle(new Vector2(compund_rect.Left, compund_rect.Top),
                                new Vector2(compund_rect.Left + 20, compund_rect.Top),
                                new Vector2(compund_rect.Left, compund_rect.Top + 20),
                                new Vector2(c.x, c.y)))
                            {
                                hit = WinAPI.Win32.HTTOPLEFT;
                            }
                            else if (IsInTriangle(new Vector2(compund_rect.Right, compund_rect.Top),
                                new Vector2(compund_rect.Right - 20, compund_rect.Top),
                                new Vector2(compund_rect.Right, compund_rect.Top + 20),
                                new Vector2(c.x, c.y)))
                            {
                                hit = WinAPI.Win32.HTTOPRIGHT;
                            }
                            else if (IsInTriangle(new Vector2(compund_rect.Left, compund_rect.Bottom),
                                new Vector2(compund_rect.Left + 20, compund_rect.Bottom),
                                new Vector2(compund_rect.Left, compund_rect.Bottom - 20),
                                new Vector2(c.x, c.y)))
                            {
                                hit = Win32.HTBOTTOMLEFT;
                            }
                            else if (IsInTriangle(new Vector2(compund_rect.Right, compund_rect.Bottom),
                                new Vector2(compund_rect.Right - 20, compund_rect.Bottom),
                                new Vector2(compund_rect.Right, compund_rect.Bottom - 20),
                                new Vector2(c.x, c.y)))
                            {
                                hit = Win32.HTBOTTOMRIGHT;
                            }
                            else if (compund_rect.Left <= c.x && c.x <= compund_rect.Left + 3)
                                hit = Win32.HTLEFT;
                            else if (compund_rect.Right - 3 <= c.x && c.x <= compund_rect.Right)
                                hit = Win32.HTRIGHT;
                            else
                            if (compund_rect.Top <= c.y && c.y <= compund_rect.Top + 3)
                                hit = Win32.HTTOP;
                            else
                            if (compund_rect.Bottom - 3 <= c.y && c.y <= compund_rect.Bottom)
                                hit = Win32.HTBOTTOM;


                            else if (compund_rect.Top <= c.y && c.y <= compund_rect.Top + 31)
                            {
                                // The caption drag area leaves room at the right for window
                                // buttons: 95 pixels, or in the horizontal layout the menu's frame
                                // size when a menu exists. For a 1700-wide window with no menu, x
                                // must fall within left to left+1605.
                                int maxButtonAreaWidth = compund_rect.Width;
                                if (App.IsHorizontal())
                                    maxButtonAreaWidth = compund_rect.Width - ((_pc_menu == null) ? 95 : _pc_menu.GetFrameSize());
                                else
                                    maxButtonAreaWidth = compund_rect.Width - 95;

                                if (compund_rect.Left <= c.x && c.x <= compund_rect.Left + maxButtonAreaWidth)
                                    hit = Win32.HTCAPTION;        // Move Sign
                            }
                        }

                        return hit;
                    }
                // With a non-zero wParam it returns the fixed value 1024 without default
                // processing; with zero it breaks out to the wrapper.
                case WM.NCCALCSIZE:
                    {
                        if (0 != wParam.ToInt32())
                            return 1024;
                        break;
                    }
                // A double-click on the non-client area is consumed here and never reaches the
                // wrapper or default processing.
                case WM.NCLBUTTONDBLCLK:
                    {
                        return IntPtr.Zero;
                    }
                // Closing is routed to MenuClose, so the main role asks for confirmation and a
                // game process leaves its table; returning zero keeps the window open unless those
                // paths destroy it.
                case WM.CLOSE:
                    {
                        MenuClose();
                        return IntPtr.Zero;
                    }
                // The transfer decodes the copied data and calls recv_func; afterwards the message
                // still goes to the wrapper through the break.
                case WM.COPYDATA:
                    {
                        IntPtr ret = IntPtr.Zero;

                        _transfer.proc_wm_copydata(ref ret, wParam, lParam);

                        break;
                    }
                // Posts a quit message with code 16 and does not pass the message on.
                case WM.DESTROY:
                    {
                        Win32.PostQuitMessage(16);

                        return IntPtr.Zero;
                    }
                default: break;
            }

            return _window.WndProc(hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// Routes a received packet by its high value. Lobby segments are checked first and return
        /// from the first switch, so a high value that matches there is never tested against the
        /// game-server segments. OFC and unknown segments are accepted and dropped with true.
        /// </summary>
        private bool recv_func(ushort high_, ushort low_, PacketObject pko_)
        {
            _s_pc_recv_data rcvData;
            rcvData.high = high_;
            rcvData.low = low_;
            rcvData.pko = pko_;

            switch ((_e_lcs_seg)rcvData.high)
            {
                case _e_lcs_seg.LOCAL: return process_local(rcvData.high, rcvData.low, rcvData.pko);

                case _e_lcs_seg.SYS:
                case _e_lcs_seg.RING:
                case _e_lcs_seg.MTT:
                case _e_lcs_seg.CLUB: case _e_lcs_seg.MSG: case _e_lcs_seg.SHOP:
                    {
                        // In the main role the packet came from a child and goes out on the lobby
                        // socket after its request uid is swapped; in the game role it came from
                        // the main process and is delivered as a received packet.
                        if (App.IsMultiGame() == false)
                        {
                            // Native
                            if (rcvData.high == (ushort)_e_lcs_seg.MTT && rcvData.low == (ushort)lcs_mtt.MTT_Registration_REQ)
                            {
                                lcs_mtt.P_MTT_Registration_REQ packet = new lcs_mtt.P_MTT_Registration_REQ();
                                if (packet.read(rcvData.pko) == false)
                                    return false;
                            }

                            // The encoder header carries the child's request_uid. Relay.Set
                            // records the child's gc key and uid and returns the id that replaces
                            // request_uid; the rewritten header is then written back into the
                            // packet bytes before sending.
                            local.P_Encoder local_pk = new local.P_Encoder();
                            ushort real_low_ = 0;
                            if (local_pk.read_encoder_8Bytes(ref real_low_, rcvData.pko) == false)
                                return false;

                            PkTransferData data = new PkTransferData();
                            data.gcKey = rcvData.pko._gc_key;
                            data.gcUid = local_pk.request_uid;
                            local_pk.request_uid = LazySingleton<SocketManager>.Instance.Relay.Set(data);

                            ArrayList buffer_ = new ArrayList();
                            local_pk.write_encoder_8Bytes(real_low_, buffer_);
                            rcvData.pko.ConvertBytes((byte[])buffer_.ToArray(typeof(byte)), 0, buffer_.Count);

                            if (rcvData.high == (ushort)_e_lcs_seg.MTT && rcvData.low == (ushort)lcs_mtt.MTT_Registration_REQ)
                            {
                                lcs_mtt.P_MTT_Registration_REQ packet = new lcs_mtt.P_MTT_Registration_REQ();
                                if (packet.read(rcvData.pko) == false)
                                    return false;
                            }

                            LazySingleton<SocketManager>.Instance.ls_send_from_PKObjTransfer(rcvData.pko);
                        }
                        else
                            LazySingleton<SocketManager>.Instance.OnRecved(rcvData.high, rcvData.low, rcvData.pko);

                        return true;
                    }
                default: break;
            }

            // Game-server segments: a game process hands them to its relay handler under its own
            // GcKey, while the main process re-encodes them the same way as above and sends them
            // on the session of the packet's gc key.
            switch ((_e_gcs_seg)rcvData.high)
            {
                case _e_gcs_seg.CONN:
                case _e_gcs_seg.PLAY:
                case _e_gcs_seg.CO:
                case _e_gcs_seg.TCO:
                    {
                        if (App.IsMultiGame())
                        {
                            LazySingleton<SocketManager>.Instance.OnRelayRecved(App.GcKey, rcvData.high, rcvData.low, rcvData.pko);
                        }
                        else
                        {
                            local.P_Encoder local_pk = new local.P_Encoder();
                            ushort real_low_ = 0;
                            if (local_pk.read_encoder_8Bytes(ref real_low_, rcvData.pko) == false)
                                return false;

                            PkTransferData data = new PkTransferData();
                            data.gcKey = rcvData.pko._gc_key;
                            data.gcUid = local_pk.request_uid;
                            local_pk.request_uid = LazySingleton<SocketManager>.Instance.Relay.Set(data);

                            ArrayList buffer_ = new ArrayList();
                            local_pk.write_encoder_8Bytes(real_low_, buffer_);
                            rcvData.pko.ConvertBytes((byte[])buffer_.ToArray(typeof(byte)), 0, buffer_.Count);

                            LazySingleton<SocketManager>.Instance.session_send_from_PKObjTransfer(rcvData.pko._gc_key, rcvData.pko);
                        }
                        return true;
                    }
                case _e_gcs_seg.OFC:
                    {
                        return true;
                    }
                default: break;
            }

            return true;
        }

        /// <summary>
        /// Handles the LOCAL segment by low value. Each case parses its own packet type and returns
        /// false when parsing fails; an unknown value, or a case that does not apply to this role,
        /// returns true.
        /// </summary>
        private bool process_local(ushort high_, ushort low_, PacketObject pko_)
        {
            switch (low_)
            {
                // Main role, on a child's channel request. It looks up the table and the process
                // record for the key and pid, finds the child's window, creates the channel and
                // stores the handle in the record; SendAll skips records whose handle is still
                // zero. It then sends the child the account session, tour registration, login
                // state, location, site and subscription data.
                case (ushort)_e_gmc_pc2_pc.REQ_CIP:
                    {
                        P_Create_Channel_INFO pk = new P_Create_Channel_INFO();
                        if (pk.read((PacketObject)pko_) == false)
                            return false;
                        TableInfo tinfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(pk.gc_key);
                        if (tinfo == null)
                            return false;

                        int index = 0;
                        if (-1 == (index = _model.GetProcessIndex(pk.gc_key, pk.process_id)))
                            return false;

                        _s_process pinfo = _model.GetProcessInfo(index);
                        pinfo.handle = _window.GetHandleByProcessId(pk.process_id);

                        IntPtr hwnd = pinfo.handle;
                        if (IntPtr.Zero == hwnd)
                            return false;

                        _transfer.create_channel(pk.gc_key, pinfo.handle);
                        _model.SetProcessInfo(index, pinfo);

                        local_sys.P_MGC_PRE_DATA_INFO cip = new local_sys.P_MGC_PRE_DATA_INFO();
                        cip.user_no = FSMonoSingleton<AccountManager>.Instance.GetUserNo();
                        cip.session_key = FSMonoSingleton<AccountManager>.Instance.GetSessionToken();
                        cip.otp_session_key = FSMonoSingleton<AccountManager>.Instance.GetOtpSessionKey();

                        local.P_Tour_Reg_Info regTours = LazySingleton<TournamentManager>.Instance.GetRegistInfo(tinfo.get_tour_no(), tour._e_reg_state.none);

                        // With no registration found, tour_reg_info keeps its defaults; the
                        // receiving side adds a registration only when tour_no is non-zero.
                        if (regTours != null)
                        {
                            cip.tour_reg_info.club_no = regTours.club_no;
                            cip.tour_reg_info.tour_no = regTours.tour_no;
                            cip.tour_reg_info.state = regTours.state;
                            cip.tour_reg_info.my_rank = regTours.my_rank;
                            cip.tour_reg_info.entry_no = regTours.entry_no;
                        }

                        cip.login_manager_state = (int)LazySingleton<LoginManager>.Instance.GetState();

                        cip.ApiStatus = (int)FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.ApiStatus;
                        cip.ApiLatitude = FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.ApiLatitude;
                        cip.ApiLongitude = FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.ApiLongitude;
                        cip.GpsStatus = (int)FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.GpsStatus;
                        cip.GpsLatitude = FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.GpsLatitude;
                        cip.GpsLongitude = FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.GpsLongitude;
                        cip.SiteIdx = (int)App.CurrentSiteType;

                        // subscription
                        {
                            var info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();
                            if (info != null)
                            {
                                cip.membership_ty = info.membership_ty;
                                cip.subs_membership = info.membership;
                                cip.subs_expire_dt = info.expire_dt;
                                cip.subs_product_id = info.product_id;
                                cip.subs_purchase_token = info.purchase_token;
                                cip.subs_aos_pause_resume_dt = info.aos_pause_resume_dt;
                                cip.subs_is_auto_renew_cancel = info.is_auto_renew_cancel;
                            }
                        }

                        WriteAndSend(pk.gc_key, cip);

                        FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "", true, 11f);
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RES_CIP:
                    {
                        // Game role, receiving the data sent by REQ_CIP. Credentials, site,
                        // location and subscription are applied before the lobby scene loads and
                        // before the server time and profile label requests go out.
                        local_sys.P_MGC_PRE_DATA_INFO RCIP = new local_sys.P_MGC_PRE_DATA_INFO();
                        if (RCIP.read(pko_) == false)
                            return false;

                        FSMonoSingleton<AccountManager>.Instance.SetUserNo(RCIP.user_no);
                        FSMonoSingleton<AccountManager>.Instance.SetSessionToken(RCIP.session_key);
                        FSMonoSingleton<AccountManager>.Instance.SetOtpSessionKey(RCIP.otp_session_key);
                        App.CurrentSiteType = (SiteType)RCIP.SiteIdx;
                        FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.SetLocation(RCIP);

                        // subscription
                        {
                            FSMonoSingleton<AccountManager>.Instance.set_subscription_info(
                                RCIP.membership_ty
                                , RCIP.subs_membership
                                , RCIP.subs_expire_dt
                                , RCIP.subs_product_id
                                , RCIP.subs_purchase_token
                                , RCIP.subs_aos_pause_resume_dt
                                , RCIP.subs_is_auto_renew_cancel
                            );
                        }

                        // A tour number of zero means no registration was sent.
                        if (RCIP.tour_reg_info.tour_no != 0)
                        {
                            LazySingleton<TournamentManager>.Instance.AddRegistList(
                                  RCIP.tour_reg_info.club_no
                                , RCIP.tour_reg_info.tour_no
                                , RCIP.tour_reg_info.state
                                , RCIP.tour_reg_info.entry_no
                                );
                        }

                        LazySingleton<LoginManager>.Instance.SetState((LoginManager.State)RCIP.login_manager_state);

                        LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Lobby);

                        LazySingleton<SocketManager>.Instance.Sender.lcs_P_Server_Time_REQ();

                        LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Load_Labels_REQ();
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RELOAD_GAME_SETTING:
                    {
                        LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting();
                        // Broadcast to every child that has a channel handle, after this process
                        // reloads its own setting.
                        SendAll(new local_sys.P_Reload_GameSetting_Info());
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RELOAD_GAME_SETTING_LOAD:
                    {
                        LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting(App.GcKey);
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.SHOW_LOBBY:
                    {
                        // A tour_no of 0 opens a club lobby: nothing happens if that club's lobby
                        // is already shown, and a lobby for another club is closed first.
                        // Otherwise nothing happens if an information or satellite popup for that
                        // tour exists; if not, both popup types are closed and the public or club
                        // information popup is shown.
                        local_sys.P_Show_Lobby SHOW_LOBBY = new local_sys.P_Show_Lobby();
                        if (SHOW_LOBBY.read(pko_) == false)
                            return false;

                        if (SHOW_LOBBY.tour_no == 0)
                        {
                            // Find ClubLobbyView
                            Lobby_Club_View clubView = GameObject.FindObjectOfType<Lobby_Club_View>();

                            if (null != clubView)
                            {
                                if (clubView.GetClubNo() == SHOW_LOBBY.club_no)
                                {
                                    // do nothing
                                    return true;
                                }
                                else
                                {
                                    // 다른 클럽으로 초대에서 클럽 로비 오픈 시도
                                    FSMonoSingleton<GameUIManager>.Instance.GetPageUI().CloseClubLobbyView();
                                }
                            }

                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ShowClubLobbyView(SHOW_LOBBY.club_no, SHOW_LOBBY.union_no);
                        }
                        else
                        {
                            Tournament_InformationPopup findPopup = Tournament_InformationPopup.GetSystemPopup(SHOW_LOBBY.tour_no);

                            if (null != findPopup)
                                return true;

                            SatelliteInformationPopup findSatelliteInfoPopup = SatelliteInformationPopup.GetSystemPopup(SHOW_LOBBY.tour_no);

                            if (null != findSatelliteInfoPopup)
                                return true;

                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);

                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);

                            if (GlobalFunction.IsPublicGame(SHOW_LOBBY.club_no) == true)
                            {
                                FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(
                                    SHOW_LOBBY.gc_key,
                                    SHOW_LOBBY.tour_no,
                                    SHOW_LOBBY.name,
                                    SHOW_LOBBY.start_time,
                                    SHOW_LOBBY.si_no,
                                    SHOW_LOBBY.name_color,
                                    SHOW_LOBBY.buyin_txt,
                                    SHOW_LOBBY.satellite_group,
                                    SHOW_LOBBY.satellite_stage
                                    );
                            }
                            else
                            {
                                FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Club(
                                    SHOW_LOBBY.gc_key,
                                    SHOW_LOBBY.club_no,
                                    SHOW_LOBBY.tour_no,
                                    SHOW_LOBBY.name,
                                    SHOW_LOBBY.start_time,
                                    SHOW_LOBBY.si_no
                                    );
                            }

                        }

                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RELOAD_BLOCK_AVATA:
                    {
                        // The main role re-broadcasts the raw packet to all children; a child
                        // reloads for the gc key of table index 0.
                        if (App.IsMultiMain())
                        {
                            SendAll(high_, low_, pko_);
                        }
                        else
                        {
                            local_sys.P_Reload_Block_Avata RELOAD_BLOCK_AVATA = new local_sys.P_Reload_Block_Avata();
                            if (RELOAD_BLOCK_AVATA.read(pko_) == false)
                                return false;

                            LazySingleton<SystemManager>.Instance.Setting.ReloadBlockAvata(LazySingleton<TableInfoManager>.Instance.GetGCKey(0), RELOAD_BLOCK_AVATA.user_no);
                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.CHANGE_TABLE_NO:
                    {
                        // Main role only; the table is chosen by the sender's gc key carried on
                        // the packet, not by a field of the parsed packet.
                        if (App.IsMultiMain())
                        {
                            local_sys.P_Change_Table_No CHANGE_TABLE_NO = new local_sys.P_Change_Table_No();
                            if (CHANGE_TABLE_NO.read(pko_) == false)
                                return false;

                            TableInfo pinfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(pko_._gc_key);
                            if (pinfo != null)
                                pinfo.SetTableNo(CHANGE_TABLE_NO.table_no);
                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.SET_LOGIN_MANAGER_STATE:
                    {
                        local_sys.P_Set_Login_Manager_State pk = new local_sys.P_Set_Login_Manager_State();
                        if (pk.read(pko_) == false)
                            return false;

                        LazySingleton<LoginManager>.Instance.SetState((LoginManager.State)pk.state);
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.SET_SELECT_TIME:
                    {
                        local_sys.P_Set_Select_Time pk = new local_sys.P_Set_Select_Time();
                        if (pk.read(pko_) == false)
                            return false;
                        // Updates the timer on the sending child's process record: type none
                        // clears it, any other type replaces it with the packet's totals.
                        // SmartFocusManager is notified only when a record exists.
                        _s_process _info = _model.GetProcessInfoByGcKey(pko_._gc_key);
                        if (_info != null)
                        {
                            _info.timer_type = (_e_time)pk.type;
                            if (_info.timer_type == _e_time.none)
                                _info.timer = null;
                            else
                            {
                                _info.timer = new gcs_base._s_timer();
                                _info.timer.total_secs = pk.total_secs;
                                _info.timer.remain_secs = pk.remain_secs;
                                _info.timer.sv_time_end = pk.sv_time_end;
                            }

                            LazySingleton<SmartFocusManager>.Instance.OnPCTimerChanged(_info.gc_key);
                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.CLUB_CHANNEL_MESSAGE:
                    // Raises this process's own window.
                    _window.TopMostWindow(_window.GetHandleByProcessId(Win32.GetCurrentProcessId()));
                    break;
                case (ushort)_e_gmc_pc2_pc.SMART_FOCUS:
                    local_sys.P_Smart_Focus sf = new P_Smart_Focus();
                    if (sf.read(pko_) == false)
                        return false;

                    // A window is raised when this process is active or is itself the target pid;
                    // otherwise the request is ignored here.
                    if (this.IsActivated || sf.process_id == Win32.GetCurrentProcessId())
                        _window.TopMostWindow(_window.GetHandleByProcessId(sf.process_id));
                    break;
                case (ushort)_e_gmc_pc2_pc.SMART_FOCUS_GC:
                    {
                        // Main role only; SendSmartFocus then either raises the child's window or
                        // broadcasts SMART_FOCUS.
                        if (App.IsMultiMain())
                        {
                            local_sys.P_Smart_Focus_GC sf_gc = new local_sys.P_Smart_Focus_GC();
                            if (sf_gc.read(pko_) == false)
                                return false;

                            SendSmartFocus(sf_gc.gc_key);
                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.UPDATE_SUBSCRIPTION:
                    {
                        local_sys.P_My_Subscription_Update pk = new local_sys.P_My_Subscription_Update();
                        if (pk.read(pko_) == false)
                            return false;

                        FSMonoSingleton<AccountManager>.Instance.set_subscription_info(pk.membership_ty, pk.membership, pk.expire_dt, pk.product_id, pk.purchase_token, pk.aos_pause_resume_dt, pk.is_auto_renew_cancel);
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.MBS_SHOP:
                    // Main role only: shows the shop popup and raises its own window.
                    if (App.IsMultiMain())
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
                        _window.TopMostWindow(_window.GetHandleByProcessId(Win32.GetCurrentProcessId()));
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.SHOW_COUNTER:
                    {
                        // Same lobby selection as SHOW_LOBBY with tour 0, followed by opening the
                        // club cashier; when the matching club lobby is already shown, the cashier
                        // opens on it directly.
                        if (App.IsMultiMain())
                        {
                            local_sys.P_Show_Counter SHOW_COUNTER = new local_sys.P_Show_Counter();
                            if (SHOW_COUNTER.read(pko_) == false)
                                return false;

                            // Find ClubLobbyView
                            Lobby_Club_View clubView = GameObject.FindObjectOfType<Lobby_Club_View>();
                            if (null != clubView)
                            {
                                if (clubView.GetClubNo() == SHOW_COUNTER.club_no)
                                {
                                    FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetClubLobbyView()?.OnClickClubCashier();
                                    return true;
                                }
                                else
                                {
                                    // 다른 클럽으로 초대에서 클럽 로비 오픈 시도
                                    FSMonoSingleton<GameUIManager>.Instance.GetPageUI().CloseClubLobbyView();
                                }
                            }

                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ShowClubLobbyView(SHOW_COUNTER.club_no, SHOW_COUNTER.union_no);

                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetClubLobbyView()?.OnClickClubCashier();

                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.MyProfile_Update:
                    {
                        // Game role only; copies the new nickname and avatar name.
                        if (App.IsMultiGame())
                        {
                            local_sys.P_MyProfile_Update pk = new local_sys.P_MyProfile_Update();
                            if (pk.read(pko_) == false)
                                return false;

                            FSMonoSingleton<AccountManager>.Instance.SetNickName(pk.nickname);
                            FSMonoSingleton<AccountManager>.Instance.SetImageName(pk.avatarImageName);
                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RELAY_CONNECT:
                    {
                        // A table without an IP is skipped. When the relay connect fails, a relay
                        // disconnect is requested for the table's gc key.
                        TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(pko_._gc_key);
                        if (tableInfo != null)
                        {
                            if (string.IsNullOrEmpty(tableInfo.GetIP()))
                                return true;

                            if (LazySingleton<SocketManager>.Instance.RelayConnect(tableInfo.GetIP(), tableInfo.GetPort(), tableInfo.GetGCKey(), tableInfo.GetGCIndex()) == false)
                            {
                                // 연결이 끊기면 다시 CONN부터 수행..
                                LazySingleton<SocketManager>.Instance.req_relay_disconnect(tableInfo.GetGCKey());
                            }
                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RELAY_CONNECTED:
                    {
                        LazySingleton<SocketManager>.Instance.OnRelayConnected(App.GcKey);
                    }
                    break;

                case (ushort)_e_gmc_pc2_pc.RELAY_CLIENT_RECONNECT:
                    {
                        TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(pko_._gc_key);
                        if (tableInfo != null)
                            tableInfo.Reconnect();
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RELAY_DISCONNECT:
                    {
                        // A known table takes the server ip and port from the packet; the session
                        // for the packet's gc key is closed either way.
                        TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(pko_._gc_key);
                        if (tableInfo != null)
                        {
                            local_sys.P_MGC_Relay_DisConnect pk = new local_sys.P_MGC_Relay_DisConnect();
                            if (pk.read(pko_) == false)
                                return false;

                            tableInfo.SetServerInfo(pk.ip, pk.port);
                        }
                        LazySingleton<SocketManager>.Instance.session_close(pko_._gc_key);
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RELAY_DISCONNECTED:
                    {
                        local_sys.P_MGC_Relay_DisConnected pk = new local_sys.P_MGC_Relay_DisConnected();
                        if (pk.read(pko_) == false)
                            return false;

                        LazySingleton<SocketManager>.Instance.OnRelayDisconnected(App.GcKey, pk.is_close_socket);
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.CHANGE_LAYOUT:
                    {
                        local_sys.P_GMC_Change_LayOut change_layout_pk = new local_sys.P_GMC_Change_LayOut();
                        if (change_layout_pk.read(pko_) == false)
                            return false;

                        // Type 0 cascades and any other value tiles, matching the 0 and 1 sent by
                        // MenuLayoutCascade and MenuLayoutTile.
                        if (change_layout_pk.type == 0)
                            _window.LayoutCascade();
                        else
                            _window.LayoutTile();
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.GAME_SETTING:
                    {
                        local_sys.P_GMC_Game_Setting game_reconnect_pk = new local_sys.P_GMC_Game_Setting();
                        if (game_reconnect_pk.read(pko_) == false)
                            return false;

                        FSMonoSingleton<PopupManager>.Instance.ShowTableSettingPopup();
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.CLOSE:
                    {
                        local_sys.P_GMC_Close_Req close_client_pk = new local_sys.P_GMC_Close_Req();
                        if (close_client_pk.read(pko_) == false)
                            return false;

                        // Receiving side of a child's ApplicationQuit: the child's process record
                        // is found by pid and terminated.
                        DestroyWindow(close_client_pk.process_id);
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.NOTICE:
                    {
                        local_sys.P_GMC_Notice notice_pk = new local_sys.P_GMC_Notice();
                        if (notice_pk.read(pko_) == false)
                            return false;

                        // Only the identity-verification notice type triggers a popup; other types
                        // are accepted and ignored.
                        if (notice_pk.type == (byte)_e_local_gmc_notice.kyc_proof_of_identity_popup)
                        {
                            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddKYCVerifyYourIdentity();
                        }
                    }
                    break;
                case (ushort)_e_gmc_pc2_pc.RECONNECT:
                    {
                        local_sys.P_GMC_Reconnect reconnect_pk = new local_sys.P_GMC_Reconnect();
                        if (reconnect_pk.read(pko_) == false)
                            return false;

                        FSMonoSingleton<AccountManager>.Instance.SetOtpSessionKey(reconnect_pk.otp_session_key);
                    }
                    break;
                default: break;
            }
            return true;
        }

        // 윈도우 정렬
        public void Send_Change_LayOut(int type_)
        {
            local_sys.P_GMC_Change_LayOut layout_pk = new local_sys.P_GMC_Change_LayOut();
            layout_pk.type = type_;
            WriteAndSend(App.GcKey, layout_pk);
        }

        /// <summary>
        /// Sends an empty setting request under this process's key, then raises its own window.
        /// </summary>
        public void SendGameSetting()
        {
            local_sys.P_GMC_Game_Setting game_setting_pk = new local_sys.P_GMC_Game_Setting();
            WriteAndSend(App.GcKey, game_setting_pk);
            _window.TopMostWindow(_window.GetHandle());
        }

        public void MenuMaximize(bool maximaize_)
        {
            // Posts the standard maximize or restore system command to the main window.
            Win32.SendMessage(_window.hMainWindow.Handle, Win32.WM_SYSCOMMAND, maximaize_ ? Win32.SC_MAXIMIZE : Win32.SC_RESTORE, 0);
        }


        public void MenuMinimize()
        {
            Win32.SendMessage(_window.hMainWindow.Handle, Win32.WM_SYSCOMMAND, Win32.SC_MINIMIZE, 0);
        }

        /// <summary>
        /// The main role asks for confirmation, and returns without a second box when a message box
        /// (looked up with gc key -1) is already open. A game process asks its game table to leave,
        /// and does nothing when no table is found for GcKey.
        /// </summary>
        public void MenuClose()
        {
            switch (App.AppProcessType)
            {
                case ProcessType.MultiMain:
                    {
                        if (null != FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.MessageBox, -1))
                            return;

                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("title_exit_game"),
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_ask_quit"), null, null,
                            OnCloseQuitMessageBox);
                    }
                    break;
                case ProcessType.MultiGame:
                    {
                        GameTable gameTable;
                        TableInfo tableInfo;

                        if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable(App.GcKey, out tableInfo, out gameTable))
                        {
                            gameTable.ProcessLeaveTable();
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A game process hides its window and sends its own pid in a close request, so the main
        /// process ends it in DestroyWindow; every other role quits the application directly.
        /// </summary>
        public void ApplicationQuit()
        {
            if (App.AppProcessType == ProcessType.MultiGame)
            {
                Win32.ShowWindow(_window.hMainWindow.Handle, 0);

                local_sys.P_GMC_Close_Req close_client_pk = new local_sys.P_GMC_Close_Req();
                close_client_pk.process_id = Win32.GetCurrentProcessId();
                WriteAndSend(App.GcKey, close_client_pk);
            }
            else
            {
                Application.Quit();
            }
        }

        /// <summary>
        /// The main role arranges windows itself; a child forwards the request with type 0.
        /// </summary>
        public void MenuLayoutCascade()
        {
            if (App.IsMultiGame() == false)
                _window.LayoutCascade();
            else
                Send_Change_LayOut(0);
        }

        /// <summary>
        /// Same as MenuLayoutCascade with type 1.
        /// </summary>
        public void MenuLayoutTile()
        {
            if (App.IsMultiGame() == false)
                _window.LayoutTile();
            else
                Send_Change_LayOut(1);
        }

        // Client
        public void OnCloseQuitMessageBox(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            switch (returnCode)
            {
                case E_BUTTON_TYPE.Yes:
                    {
                        CloseAllTables();

                        if (_window != null)
                            _window.TryDestroy();
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Main role: launches a child game process with the 17-entry argument layout that
        /// CheckArgument parses. The process is recorded only if Start succeeds, and its window
        /// handle stays unset until that child's REQ_CIP arrives.
        /// </summary>
        public void StartProcess(long gc_key_, int gc_index_, int club_no_, _e_si_no si_no_, int gs_no_, int tour_no_, int table_no_,
            int max_seat_, bool final_table_yn_)
        {
            // The GC index is reset only when no process is recorded, before IssueGCIndex supplies
            // the eleventh argument.
            if (_model.Processes.Count == 0)
                _model.ResetGCIndex();

            Vector2 screenArea = ScreenSystem.Styles[ScreenStyleType.WinGame].DefaultScreenArea;

            Process process = new System.Diagnostics.Process();
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.FileName = "AlraNo.exe";
            process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
            process.StartInfo.Arguments = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} -screen-width {11} -screen-height {12} -popupwindow",
                gc_key_, gc_index_, Win32.GetCurrentProcessId(), club_no_, (int)si_no_, gs_no_, tour_no_, table_no_, max_seat_,
                final_table_yn_ ? 1 : 0, _model.IssueGCIndex(), screenArea.x, screenArea.y);
            // Without this, Process does not raise Exited.
            process.EnableRaisingEvents = true;

            System.Diagnostics.Process processInner = process;
            // Captured on the calling thread so that the Exited handler can post back to it.
            SynchronizationContext mainContext = SynchronizationContext.Current;
            // When a table process exits, it is removed from the list and its table is closed. The
            // handler is raised off the main thread, so the work is posted back to the main thread.
            process.Exited += (sender, e) =>
            {
                if (mainContext != null)
                    mainContext.Post(_ => DestroyWindow(processInner.Id), null);
                else
                    DestroyWindow(processInner.Id);
            };

            if (process.Start() == false)
                return;

            // The Id is read only after Start, when the process exists.
            _model.AddProcessInfo(new _s_process(gc_key_, processInner.Id, club_no_, tour_no_, table_no_));

            // The label passed to the loading popup is the class and method name.
            FSMonoSingleton<PopupManager>.Instance.ShowLoading(true,true, (MethodBase.GetCurrentMethod().ReflectedType.Name + "." + MethodBase.GetCurrentMethod().Name), true, 20f);
        }

        public void CloseAllTables()
        {
            // Each pid goes through DestroyWindow, which also closes its table.
            foreach (int pID in _model.ProcessIds)
            {
                DestroyWindow(pID);
            }
        }

        /// <summary>
        /// For the record with a matching pid, the table for its gc key is closed and the process
        /// is opened and terminated. The record is removed only when OpenProcess returns a handle,
        /// otherwise it stays in the list. Every path returns true.
        /// </summary>
        public bool DestroyWindow(int processID)
        {
            for (int i = 0, j = _model.Processes.Count; i < j; ++i)
            {
                _s_process obj = _model.Processes[i];
                if (obj.process_id == processID)
                {
                    LazySingleton<TableInfoManager>.Instance.CloseTable(obj.gc_key);

                    IntPtr processHandle = Win32.OpenProcess(1, false, obj.process_id);
                    if (processHandle != IntPtr.Zero)
                    {
                        Win32.TerminateProcess(processHandle, 0);
                        Win32.CloseHandle(processHandle);
                        _model.Processes.RemoveAt(i);
                        return true;
                    }
                }
            }

            return true;
        }

        public bool Send(long gcKey, ushort hv, ushort lv, PacketObject data)
        {
            // In the main role two packet types are inspected before forwarding: a CO packet with
            // low value 1101 caches its big blind on the process record, and a TCO packet with low
            // value 1031 caches buy-in, start time and satellite stage. Packets that fail to parse
            // are still forwarded.
            switch ((_e_gcs_seg)hv)
            {
                case _e_gcs_seg.CO:
                    {
                        if (App.IsMultiMain() && lv == 1101)
                        {
                            _s_process info = this.GetProcessInfo(gcKey);
                            if (info != null)
                            {
                                gcs_co.P_Option_INFO pk = new gcs_co.P_Option_INFO();
                                if (pk.read_relay(data) == true)
                                    info.bb = pk.BBlindChip;
                            }
                        }
                    }
                    break;
                case _e_gcs_seg.TCO:
                    {
                        if (App.IsMultiMain() && lv == 1031)
                        {
                            _s_process info = this.GetProcessInfo(gcKey);
                            if (info != null)
                            {
                                gcs_tco.P_TGM_Tour_Data_Info pk = new gcs_tco.P_TGM_Tour_Data_Info();
                                if (pk.read_relay(data) == true)
                                {
                                    info.buyin = pk.buyin;
                                    info.start_time = pk.start_time;
                                    info.satellite_stage = pk.satellite_stage;
                                }
                            }
                        }
                    }
                    break;
            }

            return _transfer.send_wm_copydata(gcKey, data, hv, lv, (ushort)_e_lcs_seg.LOCAL, false, _e_packet_type.none);
        }

        public void SendAll(ushort hv_, ushort lv_, PacketObject data_)
        {
            // Only records with a channel handle are reached, so a child whose REQ_CIP has not yet
            // arrived misses the broadcast.
            for (int i = 0, j = _model.Processes.Count; i < j; ++i)
            {
                _s_process info = _model.GetProcessInfo(i);
                if (IntPtr.Zero != info.handle)
                    _transfer.send_wm_copydata(info.gc_key, data_, hv_, lv_, (ushort)_e_lcs_seg.LOCAL, false, _e_packet_type.none);
            }
        }

        public void SendAll(pk_encoder pk_, bool relay_yn_ = false)
        {
            for (int i = 0, j = _model.Processes.Count; i < j; ++i)
            {
                _s_process info = _model.GetProcessInfo(i);
                if (IntPtr.Zero != info.handle)
                    _transfer.write_and_send_wm_copydata(info.gc_key, pk_, relay_yn_);
            }
        }

        /// <summary>
        /// Resolves the gc key from the table index; it returns false when no table exists at that
        /// index.
        /// </summary>
        public bool WriteAndSend(int gc_index_, pk_encoder pk_, bool relay_yn_ = false)
        {
            TableInfo tinfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(gc_index_);
            if (tinfo == null)
                return false;

            return _transfer.write_and_send_wm_copydata(tinfo.GetGCKey(), pk_, relay_yn_);
        }

        public bool WriteAndSend(long gcKey, pk_encoder pk_, bool relay_yn_ = false)
        {
            return _transfer.write_and_send_wm_copydata(gcKey, pk_, relay_yn_);
        }

        public void SendPCSmartFocusGC(long gcKey)
        {
            // Game role only: asks the main process to focus the table with this key.
            if (App.IsMultiMain())
                return;

            local_sys.P_Smart_Focus_GC packet = new local_sys.P_Smart_Focus_GC();
            packet.gc_key = gcKey;
            WriteAndSend(App.GcKey, packet);
        }

        /// <summary>
        /// A game process forwards the request to the main process. In the main role, an unknown
        /// key is ignored; when the main window is active it raises the child's window directly,
        /// otherwise it broadcasts the child's pid so that each child decides for itself in its
        /// SMART_FOCUS case.
        /// </summary>
        public void SendSmartFocus(long gcKey)
        {
            if (App.IsMultiMain() == false)
            {
                local_sys.P_Smart_Focus_GC packet = new local_sys.P_Smart_Focus_GC();
                packet.gc_key = gcKey;
                WriteAndSend(App.GcKey, packet);
            }
            else
            {
                _s_process info = _model.GetProcessInfoByGcKey(gcKey);
                if (info == null)
                    return;

                if (this.IsActivated)
                    _window.TopMostWindow(_window.GetHandleByProcessId(info.process_id));
                else
                {
                    local_sys.P_Smart_Focus packet = new local_sys.P_Smart_Focus();
                    packet.process_id = info.process_id;
                    SendAll(packet);
                }
            }
        }

        /// <summary>
        /// After storing the menu, re-applies the window's current active state and screen area.
        /// </summary>
        public void SetMenu(PCVersionMenu menu)
        {
            _pc_menu = menu;
            _window.SetActive(_window.activeSelf);
            ScreenSystem.UpdateArea(ScreenSystem.Area);
        }

        public void CompleteEnterGame()
        {
            if (Util.UnityObjectExtensions.IsAssigned(_pc_menu))
                _pc_menu.SetGameEnterComplete();
        }

        /// <summary>
        /// Registered in Initialize. Forwards the new rect to the menu, popups, lobby and intro,
        /// checking each for existence; lobby and intro are skipped when GameUIManager is not
        /// assigned.
        /// </summary>
        private void OnChangeWindowSize(Rect rect)
        {
            if (Util.UnityObjectExtensions.IsAssigned(_pc_menu))
            {
                ScreenSystem.ResizeMainCanvas();
                _pc_menu.UpdateMaximizeBtn();
            }

            if (FSMonoSingleton<PopupManager>.IsAssigned())
                FSMonoSingleton<PopupManager>.Instance.OnSizeChanged(rect);

            if (!FSMonoSingleton<GameUIManager>.IsAssigned())
                return;

            {
                LobbyController lobby = FSMonoSingleton<GameUIManager>.Instance.GetLobbyUI();
                if (Util.UnityObjectExtensions.IsAssigned(lobby))
                {
                    lobby.OnSizeChanged(rect);
                }
            }

            {
                IntroController intro = FSMonoSingleton<GameUIManager>.Instance.GetIntroUI();
                if (Util.UnityObjectExtensions.IsAssigned(intro))
                {
                    intro.OnSizeChanged(rect);
                }
            }
        }

        public int GetValidProcessCount()
        {
            return _model.GetValidProcessCount();
        }

        public void SetWindowTitle(long gc_key_)
        {
            // Game role only. The project name is the fallback when the table is unknown or a tour
            // has no tour data; otherwise the title is the tour name or the table name.
            if (App.IsMultiGame() == false)
                return;

            TableInfo pinfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);

            if (pinfo == null)
            {
                _window.SetTitle(DataManager.ProjectName);
                return;
            }

            if (pinfo.IsTour() == false)
            {
                _window.SetTitle(pinfo.GetName());
            }
            else
            {
                gcs_tco.P_TGM_Tour_Data_Info tourInfo = pinfo.GetTourDataInfo();
                if (tourInfo == null)
                {
                    _window.SetTitle(DataManager.ProjectName);
                }
                else
                {
                    _window.SetTitle(tourInfo.name);
                }
            }
        }

        public void SetFrameTitle(long gc_key_)
        {
            // Game role only, and only with both a menu and a table. The title is "name - blinds";
            // a tour table without tour data sets an empty title.
            if (App.IsMultiGame() == false)
                return;

            string frameTitle = string.Empty;

            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);

            if (_pc_menu != null && tableInfo != null)
            {
                if (tableInfo.IsTour())
                {
                    gcs_tco.P_TGM_Tour_Data_Info tourInfo = tableInfo.GetTourDataInfo();
                    if (tourInfo != null)
                    {
                        frameTitle = string.Format("{0} - {1}", tourInfo.name, GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo()));
                    }
                }
                else
                {
                    frameTitle = string.Format("{0} - {1}", tableInfo.GetName(), GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo()));
                }

                _pc_menu.SetFrameTitle(frameTitle);
            }
        }

        public void UpdateMenu(long gc_key_)
        {
            if (App.IsMultiGame() == false)
                return;

            if (null != _pc_menu)
            {
                _pc_menu.UpdateGameClientBtn(gc_key_);
            }
        }

        /// <summary>
        /// Registered in InitializeWindow; passes focus changes to the menu and to every sound
        /// focus group.
        /// </summary>
        private void OnChangeActiveState(bool active)
        {
            if (Util.UnityObjectExtensions.IsAssigned(_pc_menu))
                _pc_menu.SetActivate(active);

            LazySingleton<SystemManager>.Instance.Sound.FocusGroupsAll(active);
        }

        /// <summary>
        /// Game role: asks the main process to show this table's lobby. A missing table sends
        /// nothing; missing tour data sends an empty name and a start time of 0. A tour_no of 0
        /// makes the main process open the club lobby instead of a tour popup.
        /// </summary>
        public void SendShowLobby()
        {
            if (App.IsMultiGame() == false)
                return;

            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(App.GcKey);
            if (tableInfo == null)
                return;

            gcs_tco.P_TGM_Tour_Data_Info tourInfo = tableInfo.GetTourDataInfo();

            local_sys.P_Show_Lobby cmd2 = new local_sys.P_Show_Lobby();
            cmd2.gc_key = App.GcKey;
            cmd2.union_no = LazySingleton<ClubManager>.Instance.get_club_union(tableInfo.GetClubNo());
            cmd2.club_no = tableInfo.GetClubNo();
            cmd2.tour_no = tableInfo.get_tour_no();
            cmd2.name = tourInfo == null ? "" : tourInfo.name;
            cmd2.start_time = tourInfo == null ? 0L : tourInfo.start_time;
            cmd2.si_no = tableInfo.GetSINo();

            WriteAndSend(App.GcKey, cmd2);

            _window.TopMostWindow(_window.GetHandle());
        }

        /// <summary>
        /// Same request with caller-supplied values instead of the current table's.
        /// </summary>
        public void SendShowLobby(int clubNo, int tourNo, string tourName, long startTime, _e_si_no siNo)
        {
            if (App.IsMultiGame() == false)
                return;

            local_sys.P_Show_Lobby cmd2 = new local_sys.P_Show_Lobby();
            cmd2.gc_key = App.GcKey;
            cmd2.union_no = LazySingleton<ClubManager>.Instance.get_club_union(clubNo);
            cmd2.club_no = clubNo;
            cmd2.tour_no = tourNo;
            cmd2.name = tourName;
            cmd2.start_time = startTime;
            cmd2.si_no = siNo;

            WriteAndSend(App.GcKey, cmd2);

            _window.TopMostWindow(_window.GetHandle());
        }

        /// <summary>
        /// Same as the table-based overload, with the extra display fields that the public tour
        /// popup uses.
        /// </summary>
        public void SendShowLobby(string name_color_, string buyin_txt_, tour._e_satellite_group satellite_group_, tour._e_satellite_stage satellite_stage_)
        {
            if (App.IsMultiGame() == false)
                return;

            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(App.GcKey);
            if (tableInfo == null)
                return;

            gcs_tco.P_TGM_Tour_Data_Info tourInfo = tableInfo.GetTourDataInfo();

            local_sys.P_Show_Lobby cmd2 = new local_sys.P_Show_Lobby();
            cmd2.gc_key = App.GcKey;
            cmd2.union_no = LazySingleton<ClubManager>.Instance.get_club_union(tableInfo.GetClubNo());
            cmd2.club_no = tableInfo.GetClubNo();
            cmd2.tour_no = tableInfo.get_tour_no();
            cmd2.name = tourInfo == null ? "" : tourInfo.name;
            cmd2.start_time = tourInfo == null ? 0L : tourInfo.start_time;
            cmd2.si_no = tableInfo.GetSINo();
            cmd2.name_color = name_color_;
            cmd2.buyin_txt = buyin_txt_;
            cmd2.satellite_group = satellite_group_;
            cmd2.satellite_stage = satellite_stage_;

            WriteAndSend(App.GcKey, cmd2);

            _window.TopMostWindow(_window.GetHandle());
        }

        /// <summary>
        /// Game role only: sends an empty request to the main process and raises its own window.
        /// </summary>
        public void SendGetMembership()
        {
            if (App.IsMultiGame() == false)
                return;

            local_sys.P_Get_Membership cmd2 = new local_sys.P_Get_Membership();

            WriteAndSend(App.GcKey, cmd2);

            _window.TopMostWindow(_window.GetHandle());
        }

        public void SendGMC_Notice(_e_local_gmc_notice type_)
        {
            if (App.IsMultiGame() == false)
                return;

            // The enum value is sent as an int; the main process acts only on the
            // identity-verification type.
            local_sys.P_GMC_Notice cmd2 = new local_sys.P_GMC_Notice();
            cmd2.type = (int)type_;

            WriteAndSend(App.GcKey, cmd2);

            _window.TopMostWindow(_window.GetHandle());
        }

        /// <summary>
        /// Game role only; the main process opens the club cashier for this table's club.
        /// </summary>
        public void SendShowCounter()
        {
            if (App.IsMultiGame() == false)
                return;

            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(App.GcKey);
            if (tableInfo == null)
                return;

            local_sys.P_Show_Counter cmd = new local_sys.P_Show_Counter();
            cmd.club_no = tableInfo.GetClubNo();
            cmd.union_no = LazySingleton<ClubManager>.Instance.get_club_union(tableInfo.GetClubNo());

            WriteAndSend(App.GcKey, cmd);
        }

        /// <summary>
        /// Does nothing when launcher.exe is missing from the current directory.
        /// </summary>
        public void StartLauncher()
        {
            string launcher = Environment.CurrentDirectory + "\\launcher.exe";

            if (File.Exists(launcher) == false)
                return;

            ProcessStartInfo info = new ProcessStartInfo(launcher);
            info.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(info);
        }

        public void ShowTopMost()
        {
            // Raises the window that belongs to this process's own id.
            _window.TopMostWindow(_window.GetHandleByProcessId(Process.GetCurrentProcess().Id));
        }
    }
}
