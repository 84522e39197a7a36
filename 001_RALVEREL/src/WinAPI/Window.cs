/*
 * Manages this process's top-level game window through Win32. Initialize finds the window by
 * process id, removes its caption and subclasses its window procedure, so WndProc sees messages
 * first and passes the rest to the saved old procedure. During a resize drag, WM_SIZING and
 * WM_EXITSIZEMOVE run the dragged rect through AdjustWindowRect and CalcMaxWorkingArea, which
 * recompute the size from the current ScreenStyle and keep the side opposite the dragged one in
 * place. Size changes reach ScreenSystem through MoveWindow or UpdateArea, and activation changes
 * are raised through OnChangeActiveState. LayoutCascade and LayoutTile arrange the windows of the
 * processes listed by the model. Initialize must run first, because the model, handle and old
 * procedure it stores are used by the rest.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using System;
using UnityEngine.Events;

namespace WinAPI {
    public class Window {
        /// <summary>
        /// Model passed to Initialize. The layout methods, AdjustWindowRect and GetHandle read it,
        /// so they depend on Initialize having run.
        /// </summary>
        WinModel _model;
        /// <summary>
        /// Raised by SetActive, which WndProc calls on WM_NCACTIVATE with true when wParam is
        /// nonzero.
        /// </summary>
        public UnityEvent<bool> OnChangeActiveState = new UnityEvent<bool>();
        /// <summary>
        /// Becomes true only when Initialize finds the window and hooks its procedure; after that
        /// it follows activation messages.
        /// </summary>
        public bool activeSelf { get; private set; }
        /// <summary>
        /// Holds the default zero handle until Initialize finds a top-level window of this process.
        /// </summary>
        public HandleRef hMainWindow;
        /// <summary>
        /// oldWndProcPtr is the procedure replaced in Initialize; WndProc passes it every message
        /// that it does not finish itself.
        /// </summary>
        IntPtr newWndProcPtr, oldWndProcPtr;
        /// <summary>
        /// Keeping the delegate in a field keeps it reachable, so the garbage collector does not
        /// reclaim it while Windows still calls the function pointer made from it.
        /// </summary>
        Win32.WndProcDelegate newWndProc;
        /// <summary>
        /// Edge or corner from the latest WM_SIZING. None means no resize drag is in progress, so
        /// WM_EXITSIZEMOVE skips the readjust after a plain move.
        /// </summary>
        SizingWindowSide _size_window_side;
        /// <summary>
        /// One-shot flag, so the centering on the first restored WM_SIZE happens only once per
        /// instance.
        /// </summary>
        bool _restored_yn = false;

        public IntPtr Handle { get { return hMainWindow.Handle; } }

        #region public

        public void Initialize(WinModel model, Win32.WndProcDelegate procDelegate) {
            _model = model;

            RALVEREL.ScreenSystem.CurrentStyle.UpdateMaxArea(GetNearestMonitorArea(this.hMainWindow.Handle));


            // Looks up a parentless window owned by this process. If none exists, Initialize
            // returns with nothing hooked and activeSelf still false.
            IntPtr hWnd = GetHandleByProcessId(Win32.GetCurrentProcessId());
            if (hWnd == IntPtr.Zero) {
                return;
            }

            hMainWindow = new HandleRef(null, hWnd);
            // Clearing these style bits removes the title bar; all other style bits are kept.
            uint HwndStyle = Win32.GetWindowLong(hMainWindow.Handle, Win32.GWL_STYLE);
            HwndStyle &= ~0x00C00000u; // WS_CAPTION
            Win32.SetWindowLong(hMainWindow.Handle, Win32.GWL_STYLE, HwndStyle);

            this.newWndProc = procDelegate;
            // SetLongPtr installs the new procedure and returns the previous one, which is kept
            // for CallWindowProc at the end of WndProc.
            this.newWndProcPtr = Marshal.GetFunctionPointerForDelegate(newWndProc);
            this.oldWndProcPtr = SetLongPtr(hMainWindow, Win32.GWLP_WNDPROC, newWndProcPtr);

            activeSelf = true;
        }

        /// <summary>
        /// Stores the flag and notifies listeners even when the value has not changed.
        /// </summary>
        public void SetActive(bool active) {
            activeSelf = active;
            OnChangeActiveState?.Invoke(active);
        }
        public void SetTitle(string titleString) {
            Win32.SetWindowText(hMainWindow.Handle, titleString);
        }
        /// <summary>
        /// Brings a window to the front. A minimized window is restored; otherwise toggling TOPMOST
        /// and then NOTOPMOST lifts it above other windows without leaving it topmost.
        /// </summary>
        public bool TopMostWindow(IntPtr handle_) {
            if (handle_.ToInt32() == 0) return false;

            if (Win32.IsIconic(handle_)) {
                Win32.ShowWindow(handle_, (uint)Win32.SW.SW_RESTORE);
            }
            else {
                //최상위로 임시 이동
                Win32.SetWindowPos(handle_, (IntPtr)Win32.SetWindowPosZ.TOPMOST, 0, 0, 0, 0, Win32.SWP.NOSIZE | Win32.SWP.NOMOVE);
                //최상위 해제
                Win32.SetWindowPos(handle_, (IntPtr)Win32.SetWindowPosZ.NOTOPMOST, 0, 0, 0, 0, Win32.SWP.NOSIZE | Win32.SWP.NOMOVE);
            }

            // If the window is already visible, NOACTIVATE is added, so this SetWindowPos only
            // reorders it and SetForegroundWindow handles activation.
            bool bVisible = Win32.IsWindowVisible(handle_);
            //강제로 가장 앞으로 이동
            Win32.SetWindowPos(handle_, IntPtr.Zero, 0, 0, 0, 0
                , Win32.SWP.SHOWWINDOW | Win32.SWP.NOMOVE | Win32.SWP.NOSIZE | (bVisible ? Win32.SWP.NOACTIVATE : 0));
            Win32.SetForegroundWindow(handle_);
            return true;
        }
        /// <summary>
        /// Returns the nearest monitor's bounds minus the taskbar edge found by GetWorkArea. If
        /// monitor info cannot be read, it falls back to the SPI_GETWORKAREA rectangle, and to an
        /// empty Rect at 0,0 if that call also fails.
        /// </summary>
        public Rect GetNearestMonitorArea(IntPtr handle_) {
            var monitor = Win32.MonitorFromWindow(handle_, 2);
            var info = new MONITORINFO();
            // cbSize must hold the structure size before GetMonitorInfo is called, or the call
            // fails.
            info.cbSize = Marshal.SizeOf(info);
            if (!Win32.GetMonitorInfo(monitor, info)) {
                RECT rect;
                if (!Win32.SystemParametersInfo(Win32.SPI_GETWORKAREA, 0, out rect, 0)) {
                    return new Rect();
                }
                else {
                    return new Rect(rect.X, rect.Y, rect.Width, rect.Height);
                }
            }

            // rcMonitor covers the whole monitor; GetWorkArea trims the taskbar from it in place,
            // which is why it is passed by ref.
            GetWorkArea(ref info.rcMonitor);

            return new Rect(info.rcMonitor.Left, info.rcMonitor.Top, info.rcMonitor.Width, info.rcMonitor.Height);
        }
        /// <summary>
        /// Shrinks rect_ by the taskbar's thickness on the side where the taskbar sits. If the
        /// taskbar window is not found, or its edge is not one of the four handled, rect_ is
        /// unchanged. Example: a 1920x1080 monitor with a 40-pixel taskbar at the bottom ends with
        /// Bottom 1040.
        /// </summary>
        void GetWorkArea(ref RECT rect_) {
            IntPtr hTaskbarWnd = Win32.FindWindow("Shell_TrayWnd", "");
            if (hTaskbarWnd == IntPtr.Zero) return;

            PointInt taskbarSize;
            taskbarSize = new PointInt();
            APPBARDATA taskbarData;
            taskbarData = new APPBARDATA();

            RECT taskbarRect;
            // The thickness comes from the taskbar window's own rectangle; SHAppBarMessage below
            // only reports which edge the taskbar is on.
            Win32.GetWindowRect(hTaskbarWnd, out taskbarRect);

            taskbarSize.x = taskbarRect.Right - taskbarRect.Left;
            taskbarSize.y = taskbarRect.Bottom - taskbarRect.Top;

            taskbarData.cbSize = Marshal.SizeOf(taskbarData);
            Win32.SHAppBarMessage(Win32.ABM_GETTASKBARPOS, ref taskbarData);

            switch ((ABEdge)taskbarData.uEdge) {
                case ABEdge.ABE_TOP:
                    rect_.Top += taskbarSize.y;
                    return;
                case ABEdge.ABE_BOTTOM:
                    rect_.Bottom -= taskbarSize.y;
                    return;
                case ABEdge.ABE_LEFT:
                    rect_.Left += taskbarSize.x;
                    return;
                case ABEdge.ABE_RIGHT:
                    rect_.Right -= taskbarSize.x;
                    return;
            }
        }
        /// <summary>
        /// Computes the outer window rect for a resize. For a single edge, the other dimension is
        /// set to the style's MaxArea, and RectToMinArea fills in the size from the rect with
        /// margins removed; the edge opposite the dragged one stays put. For a corner, two
        /// candidates are built, one at full max width and one at full max height, and the chosen
        /// one is anchored at the opposite corner. Any other side value uses half the nearest
        /// monitor area. Margins are added back at the end.
        /// </summary>
        void CalcMaxWorkingArea(RALVEREL.ScreenStyle style, Rect area, SizingWindowSide side, ref Rect resultArea) {
            Rect safeMarginArea = Rect.zero;
            switch (side) {
                // Dragging the right edge keeps the left x and the top y of the margin-free rect.
                case SizingWindowSide.Right:
                    area.height = style.MaxArea.height;
                    safeMarginArea = style.RectRemoveMargin(area);
                    resultArea = new Rect(safeMarginArea.x, safeMarginArea.y, 0, 0);
                    style.RectToMinArea(safeMarginArea, ref resultArea);
                    break;
                case SizingWindowSide.Left:
                    area.height = style.MaxArea.height;
                    safeMarginArea = style.RectRemoveMargin(area);
                    resultArea = new Rect(0, safeMarginArea.y, 0, 0);
                    style.RectToMinArea(safeMarginArea, ref resultArea);
                    // The right edge is kept: x is placed so that x plus the computed width equals
                    // the original xMax.
                    resultArea.x = safeMarginArea.xMax - resultArea.width;
                    break;
                case SizingWindowSide.Top:
                    area.width = style.MaxArea.width;
                    safeMarginArea = style.RectRemoveMargin(area);
                    resultArea = new Rect(safeMarginArea.x, 0, 0, 0);
                    style.RectToMinArea(safeMarginArea, ref resultArea);
                    // The bottom edge is kept, the same way Left keeps the right edge.
                    resultArea.y = safeMarginArea.yMax - resultArea.height;
                    break;
                case SizingWindowSide.Bottom:
                    area.width = style.MaxArea.width;
                    safeMarginArea = style.RectRemoveMargin(area);
                    resultArea = new Rect(safeMarginArea.x, safeMarginArea.y, 0, 0);
                    style.RectToMinArea(safeMarginArea, ref resultArea);
                    break;
                // Dragging the top-left corner anchors the result at the bottom-right of the
                // margin-free rect.
                case SizingWindowSide.TopLeft: {
                        Rect widthShortestArea = new Rect(0, area.y, style.MaxArea.width, area.height);
                        safeMarginArea = style.RectRemoveMargin(widthShortestArea);
                        Rect widthShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref widthShortestResultArea);

                        Rect heightShortestArea = new Rect(area.x, 0, area.width, style.MaxArea.height);
                        safeMarginArea = style.RectRemoveMargin(heightShortestArea);
                        Rect heightShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref heightShortestResultArea);

                        safeMarginArea = style.RectRemoveMargin(area);
                        // The max-width candidate is used only when it is at least as large as the
                        // max-height candidate in both dimensions; otherwise the max-height
                        // candidate is used. Only the candidates' sizes are read, so the x and y
                        // given to them do not matter.
                        if (widthShortestResultArea.width >= heightShortestResultArea.width &&
                            widthShortestResultArea.height >= heightShortestResultArea.height) {
                            resultArea = new Rect(safeMarginArea.xMax - widthShortestResultArea.width, safeMarginArea.yMax - widthShortestResultArea.height, widthShortestResultArea.width, widthShortestResultArea.height);
                        }
                        else {
                            resultArea = new Rect(safeMarginArea.xMax - heightShortestResultArea.width, safeMarginArea.yMax - heightShortestResultArea.height, heightShortestResultArea.width, heightShortestResultArea.height);
                        }
                    }
                    break;
                // Dragging the top-right corner keeps the left x and the bottom edge.
                case SizingWindowSide.TopRight: {
                        Rect widthShortestArea = new Rect(area.x, area.y, style.MaxArea.width, area.height);
                        safeMarginArea = style.RectRemoveMargin(widthShortestArea);
                        Rect widthShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref widthShortestResultArea);

                        widthShortestArea = new Rect(area.x, 0, area.width, style.MaxArea.height);
                        safeMarginArea = style.RectRemoveMargin(widthShortestArea);
                        Rect heightShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref heightShortestResultArea);

                        safeMarginArea = style.RectRemoveMargin(area);
                        if (widthShortestResultArea.width >= heightShortestResultArea.width &&
                            widthShortestResultArea.height >= heightShortestResultArea.height) {
                            resultArea = new Rect(safeMarginArea.x, safeMarginArea.yMax - widthShortestResultArea.height, widthShortestResultArea.width, widthShortestResultArea.height);
                        }
                        else {
                            resultArea = new Rect(safeMarginArea.x, safeMarginArea.yMax - heightShortestResultArea.height, heightShortestResultArea.width, heightShortestResultArea.height);
                        }
                    }
                    break;
                // Dragging the bottom-left corner keeps the right edge and the top y.
                case SizingWindowSide.BottomLeft: {
                        Rect widthShortestArea = new Rect(0, area.y, style.MaxArea.width, area.height);
                        safeMarginArea = style.RectRemoveMargin(widthShortestArea);
                        Rect widthShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref widthShortestResultArea);

                        widthShortestArea = new Rect(area.x, area.y, area.width, style.MaxArea.height);
                        safeMarginArea = style.RectRemoveMargin(widthShortestArea);
                        Rect heightShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref heightShortestResultArea);

                        safeMarginArea = style.RectRemoveMargin(area);
                        if (widthShortestResultArea.width >= heightShortestResultArea.width &&
                            widthShortestResultArea.height >= heightShortestResultArea.height) {
                            resultArea = new Rect(safeMarginArea.xMax - widthShortestResultArea.width, safeMarginArea.y, widthShortestResultArea.width, widthShortestResultArea.height);
                        }
                        else {
                            resultArea = new Rect(safeMarginArea.xMax - heightShortestResultArea.width, safeMarginArea.y, heightShortestResultArea.width, heightShortestResultArea.height);
                        }
                    }
                    break;
                // Dragging the bottom-right corner keeps the margin-free rect's x and y as they
                // are.
                case SizingWindowSide.BottomRight: {
                        Rect widthShortestArea = new Rect(area.x, area.y, style.MaxArea.width, area.height);
                        safeMarginArea = style.RectRemoveMargin(widthShortestArea);
                        Rect widthShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref widthShortestResultArea);

                        widthShortestArea = new Rect(area.x, area.y, area.width, style.MaxArea.height);
                        safeMarginArea = style.RectRemoveMargin(widthShortestArea);
                        Rect heightShortestResultArea = Rect.zero;
                        style.RectToMinArea(safeMarginArea, ref heightShortestResultArea);

                        safeMarginArea = style.RectRemoveMargin(area);
                        if (widthShortestResultArea.width >= heightShortestResultArea.width &&
                            widthShortestResultArea.height >= heightShortestResultArea.height) {
                            resultArea = new Rect(safeMarginArea.x, safeMarginArea.y, widthShortestResultArea.width, widthShortestResultArea.height);
                        }
                        else {
                            resultArea = new Rect(safeMarginArea.x, safeMarginArea.y, heightShortestResultArea.width, heightShortestResultArea.height);
                        }
                    }
                    break;
                // Used for None and any other value, including the call from GetTilePosition. The
                // size comes from half the nearest monitor's width and height, and area's own x
                // and y are kept.
                default:
                    var nearestWorkingArea = GetNearestMonitorArea(hMainWindow.Handle);
                    area.width = nearestWorkingArea.width / 2;
                    area.height = nearestWorkingArea.height / 2;
                    safeMarginArea = style.RectRemoveMargin(area);
                    resultArea = new Rect(safeMarginArea.x, safeMarginArea.y, 0, 0);
                    style.RectToMinArea(safeMarginArea, ref resultArea);
                    break;
            }

            // Margins are added back so the result is the outer rect. Example: margins of left 8
            // and right 8 turn x 100, width 800 into x 92, width 816.
            resultArea.x -= style.Margin.left;
            resultArea.width += style.Margin.horizontal;

            resultArea.y -= style.Margin.top;
            resultArea.height += style.Margin.vertical;
        }

        #endregion

        #region Window Procedure for WndMsg

        /// <summary>
        /// Subclassed window procedure. WM_GETMINMAXINFO returns DefWindowProc's result, and
        /// WM_CLOSE, WM_DESTROY and WM_MOVE return zero, so the old procedure never sees those
        /// messages. Every other message, handled here or not, goes on to the old procedure at the
        /// end.
        /// </summary>
        public IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam) {
            switch ((WM)msg) {
                case WM.GETMINMAXINFO: {
                        var mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
                        var safeArea = GetNearestMonitorArea(this.hMainWindow.Handle);

                        // Centers the maximized window horizontally. On a monitor 1920 wide with a
                        // MaxArea 1440 wide, x is 960 - 720 = 240, and y is at the top.
                        mmi.ptMaxPosition.x = Convert.ToInt32((safeArea.width / 2) - (RALVEREL.ScreenSystem.CurrentStyle.MaxArea.width / 2));
                        mmi.ptMaxPosition.y = 0;
                        mmi.ptMaxSize.x = Convert.ToInt32(RALVEREL.ScreenSystem.CurrentStyle.MaxArea.width);
                        mmi.ptMaxSize.y = Convert.ToInt32(RALVEREL.ScreenSystem.CurrentStyle.MaxArea.height);

                        // The minimum drag size is the style's MinSize plus both margins; the
                        // maximum is MaxArea unchanged.
                        mmi.ptMinTrackSize.x = Convert.ToInt32(RALVEREL.ScreenSystem.CurrentStyle.MinSize.x + RALVEREL.ScreenSystem.CurrentStyle.Margin.horizontal);
                        mmi.ptMinTrackSize.y = Convert.ToInt32(RALVEREL.ScreenSystem.CurrentStyle.MinSize.y + RALVEREL.ScreenSystem.CurrentStyle.Margin.vertical);
                        mmi.ptMaxTrackSize.x = Convert.ToInt32(RALVEREL.ScreenSystem.CurrentStyle.MaxArea.width);
                        mmi.ptMaxTrackSize.y = Convert.ToInt32(RALVEREL.ScreenSystem.CurrentStyle.MaxArea.height);
                        // Windows only uses the new limits because the struct is written back into
                        // lParam.
                        Marshal.StructureToPtr(mmi, lParam, true);

                        return Win32.DefWindowProc(hWnd, msg, wParam, lParam);
                    }

                case WM.ENTERSIZEMOVE://when clicked before resize.
                    // Reset at the start of every move or resize, so a plain move leaves it at
                    // None.
                    _size_window_side = SizingWindowSide.None;
                    break;

                case WM.SIZING: //while drag resizing by a window side or corner.
                    {
                        // The max area is refreshed first, because the window may now be on
                        // another monitor.
                        RALVEREL.ScreenSystem.CurrentStyle.UpdateMaxArea(GetNearestMonitorArea(this.hMainWindow.Handle));
                        // wParam is cast directly to SizingWindowSide, so the enum values must
                        // match the edge codes Windows sends.
                        _size_window_side = (SizingWindowSide)wParam.ToInt32();
                        RECT rect = (RECT)Marshal.PtrToStructure(lParam, typeof(RECT));
                        var r1 = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
                        var r2 = Rect.zero;
                        AdjustWindowRect(_size_window_side, r1, ref r2);
                        // RECT is rebuilt from the adjusted Rect's edges, truncated to int, and
                        // written back so the drag rectangle Windows uses is the adjusted one.
                        rect = new RECT((int)r2.x, (int)r2.y, (int)r2.xMax, (int)r2.yMax);
                        Marshal.StructureToPtr(rect, lParam, true);
                    }
                    break;
                case WM.CLOSE: {//when click close button 
                        // Destroying the window here, instead of passing the message on, leads to
                        // WM_DESTROY below, which ends the message loop.
                        Win32.DestroyWindow(hWnd);
                        return IntPtr.Zero;
                    }
                case WM.NCACTIVATE: //window active
                    // Only wParam decides the active state; the message still goes on to the old
                    // procedure.
                    SetActive((int)wParam != 0);
                    break;


                case WM.DESTROY: {
                        Win32.PostQuitMessage(0);
                        return IntPtr.Zero;
                    }

                case WM.EXITSIZEMOVE: //when finished resize
                    {
                        RALVEREL.ScreenSystem.CurrentStyle.UpdateMaxArea(GetNearestMonitorArea(this.hMainWindow.Handle));

                        // Only a resize drag, not a plain move, gets a final readjust based on the
                        // window's actual rect.
                        if (_size_window_side != SizingWindowSide.None) {
                            TryGetRect(out Rect rect);
                            Rect adjustArea = Rect.zero;
                            AdjustWindowRect(_size_window_side, rect, ref adjustArea);
                            MoveWindow(adjustArea);
                        }
                        _size_window_side = SizingWindowSide.None;
                    }
                    break;

                case WM.MOVE://move
                    {
                        // Returns without passing the message on, so WM_MOVE never reaches the old
                        // procedure and a move alone does not update ScreenSystem's area here.
                        return IntPtr.Zero;
                    }

                case WM.SIZE: //when finished resize
                    {
                        RALVEREL.ScreenSystem.CurrentStyle.UpdateMaxArea(GetNearestMonitorArea(this.hMainWindow.Handle));
                        // wParam values other than 0, 2, 3 and 4 fall through with no action.
                        switch ((int)wParam) {
                            case 3: //another window maximized
                            case 4: //another window hidden
                                break;
                            case 2: //maximized
                                RALVEREL.ScreenSystem.UpdateArea(RALVEREL.ScreenSystem.CurrentStyle.MaxArea);
                                break;
                            case 0: //restored
                                // When IsMultiMain, the first restore centers a window of
                                // DefaultScreenArea size on the nearest monitor. Example: a
                                // monitor at 0,0 of 1920x1040 with a 1280x720 default gives
                                // 320,160. The flag is set before MoveWindow, so any later
                                // restored WM_SIZE, including one caused by this move, takes the
                                // else branch.
                                if (_restored_yn == false && RALVEREL.App.IsMultiMain()) {
                                    _restored_yn = true;

                                    Rect moveArea = Rect.zero;
                                    Rect nearestArea = GetNearestMonitorArea(this.hMainWindow.Handle);
                                    Vector2 adjustSize = RALVEREL.ScreenSystem.CurrentStyle.DefaultScreenArea;
                                    Vector2 adjustPos = new Vector2(nearestArea.x + (nearestArea.width / 2) - (adjustSize.x / 2), nearestArea.y + (nearestArea.height / 2) - (adjustSize.y / 2));
                                    moveArea = new Rect(adjustPos.x, adjustPos.y, adjustSize.x, adjustSize.y);
                                    MoveWindow(moveArea);
                                }
                                else {
                                    // Otherwise the current outer rect is reported as the screen
                                    // area.
                                    TryGetRect(out Rect rect);
                                    RALVEREL.ScreenSystem.UpdateArea(rect);
                                }
                                break;
                        }
                    }

                    break;


            }

            // Passing the message to the saved procedure keeps the default behavior for every case
            // above that ends with break.
            return Win32.CallWindowProc(oldWndProcPtr, hWnd, msg, wParam, lParam);
        }
        /// <summary>
        /// Skips the Win32 move when ScreenSystem already holds this rect, but always records rect
        /// as the area. Coordinates are truncated to int.
        /// </summary>
        public void MoveWindow(Rect rect, bool redraw = true) {
            if (!RALVEREL.ScreenSystem.Area.Equals(rect)) {
                Win32.MoveWindow(Handle , (int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height, redraw);
            }
            RALVEREL.ScreenSystem.UpdateArea(rect);
        }
        #endregion
        #region private

        /// <summary>
        /// EnumWindows callback. The static shWndCurWnd is shared by all instances and receives the
        /// first parentless window whose out id from GetWindowThreadProcessId equals the id passed
        /// in lParam; returning false stops the enumeration.
        /// </summary>
        static IntPtr shWndCurWnd; bool cbfEnumWindowsProc(IntPtr hWnd, IntPtr lParam) {
            if (Win32.GetParent(hWnd) == 0) {
                var nThreadId = 0;
                Win32.GetWindowThreadProcessId(hWnd, out nThreadId);

                if (lParam.ToInt32() == nThreadId) {
                    shWndCurWnd = hWnd;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calls SetWindowLongPtr in a 64-bit process and SetWindowLong in a 32-bit one, and
        /// returns the previous value either way.
        /// </summary>
        IntPtr SetLongPtr(HandleRef hWnd, int nIndex, IntPtr dwNewLong) {
            if (8 == IntPtr.Size) {
                return Win32.SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
            }
            else {
                return new IntPtr(Win32.SetWindowLong32(hWnd, nIndex, dwNewLong.ToInt32()));
            }
        }

        /// <summary>
        /// Gives the outer window rect in screen pixels. It returns false with an empty rect when
        /// there is no handle or GetWindowRect fails.
        /// </summary>
        public bool TryGetRect(out Rect rect) {
            if (hMainWindow.Handle == IntPtr.Zero) {
                rect = new Rect();
                return false;
            }

            RECT result = new RECT();
            if (!Win32.GetWindowRect(hMainWindow.Handle, out result)) {
                rect = new Rect();
                return false;
            }

            rect = new Rect(result.X, result.Y, result.Width, result.Height);
            return true;
        }

        /// <summary>
        /// Returns DestroyWindow's result. When it succeeds, WndProc receives WM_DESTROY and posts
        /// the quit message.
        /// </summary>
        public bool TryDestroy() {
            return Win32.DestroyWindow(hMainWindow.Handle);
        }

        /// <summary>
        /// Cascades the model's process windows from the nearest monitor's origin, each at the
        /// WinGame style's default size.
        /// </summary>
        public void LayoutCascade() {
            Rect r;
            r = new Rect();
            // The order of these indexes sets each window's step in the cascade.
            List<int> indexes = _model.GetSortedProcessIndexes();


            Rect nearestArea = GetNearestMonitorArea(Handle);

            int i = 0;
            int cnt = indexes.Count;
            for ( ; i < cnt; i++) {
                RALVEREL._s_process proc = _model.GetProcessInfo(indexes[i]);
                // Skipped entries still advance i, so a missing handle leaves a gap in the
                // cascade.
                if (IntPtr.Zero == proc.handle) continue;

                WINDOWPLACEMENT wp;
                wp = new WINDOWPLACEMENT();
                // Length must be set before GetWindowPlacement. Minimized or maximized windows are
                // returned to normal so they are repositioned in the normal state.
                wp.Length = Marshal.SizeOf(wp);
                Win32.GetWindowPlacement(proc.handle, ref wp);
                if (wp.Command != ShowWindowCommand.Normal) {
                    wp.Command = ShowWindowCommand.Normal;
                    Win32.SetWindowPlacement(proc.handle, ref wp);
                }



                GetCascadePosition(RALVEREL.ScreenSystem.Styles[RALVEREL.ScreenStyleType.WinGame], i, nearestArea.x, nearestArea.y, ref r);
                // TOPMOST with position and size, then NOTOPMOST with NOSIZE|NOMOVE, raises the
                // window above others without leaving it topmost. NOACTIVATE leaves the focus
                // where it is.
                Win32.SetWindowPos(proc.handle, (System.IntPtr)Win32.SetWindowPosZ.TOPMOST, Convert.ToInt32(r.x), Convert.ToInt32(r.y), Convert.ToInt32(r.width), Convert.ToInt32(r.height), Win32.SWP.NOACTIVATE);
                Win32.SetWindowPos(proc.handle, (System.IntPtr)Win32.SetWindowPosZ.NOTOPMOST, 0, 0, 0, 0, Win32.SWP.NOSIZE | Win32.SWP.NOMOVE);
            }
        }

        /// <summary>
        /// Each step moves 31 pixels right and 43 down from x,y, so index 2 starting at 0,0 lands
        /// at 62,86. The size is the style's DefaultScreenArea.
        /// </summary>
        public void GetCascadePosition(RALVEREL.ScreenStyle style, int idx_, float x, float y, ref Rect rect_) {
            rect_.x = x + (31 * idx_);
            rect_.y = y + (43 * idx_);

            var defaultSafeArea = style.DefaultScreenArea;
            rect_.width = defaultSafeArea.x;
            rect_.height = defaultSafeArea.y;
        }


        /// <summary>
        /// Places up to four process windows in a 2x2 block centered horizontally on the nearest
        /// monitor. Each takes the WinGame size that CalcMaxWorkingArea computes for
        /// SizingWindowSide.None.
        /// </summary>
        public void LayoutTile() {
            List<int> indexes = _model.GetSortedProcessIndexes();

            int i = 0;
            int cnt = indexes.Count;
            for ( ; i < cnt; i++) {
                RALVEREL._s_process proc = _model.GetProcessInfo(indexes[i]);
                if (IntPtr.Zero == proc.handle) continue;

                WINDOWPLACEMENT wp;
                wp = new WINDOWPLACEMENT();
                wp.Length = Marshal.SizeOf(wp);
                Win32.GetWindowPlacement(proc.handle, ref wp);
                if (wp.Command != ShowWindowCommand.Normal) {
                    wp.Command = ShowWindowCommand.Normal;
                    Win32.SetWindowPlacement(proc.handle, ref wp);
                }

                Rect r;
                r = new Rect();
                GetTilePosition(i, ref r);
                Win32.SetWindowPos(proc.handle, (System.IntPtr)Win32.SetWindowPosZ.TOPMOST, Convert.ToInt32(r.x), Convert.ToInt32(r.y), Convert.ToInt32(r.width), Convert.ToInt32(r.height), Win32.SWP.NOACTIVATE);
                Win32.SetWindowPos(proc.handle, (System.IntPtr)Win32.SetWindowPosZ.NOTOPMOST, 0, 0, 0, 0, Win32.SWP.NOSIZE | Win32.SWP.NOMOVE);
            }
        }

        /// <summary>
        /// Indexes 0 and 2 sit left of center, and 1 and 3 right of it. Indexes 2 and 3 go below
        /// the first row when two heights fit; otherwise they are bottom-aligned and overlap it.
        /// Example: a work area 1040 high with tiles 540 high cannot fit two, so the second row
        /// starts at 500. Any index above 3 keeps the position CalcMaxWorkingArea gave.
        /// </summary>
        void GetTilePosition(int idx, ref Rect rect) {
            var screenWorkingArea = GetNearestMonitorArea(this.hMainWindow.Handle);
            CalcMaxWorkingArea(RALVEREL.ScreenSystem.Styles[RALVEREL.ScreenStyleType.WinGame], screenWorkingArea, SizingWindowSide.None, ref rect);

            bool heightFit2X = screenWorkingArea.height >= (rect.height * 2);

            switch (idx) {
                case 0:
                    rect.x = screenWorkingArea.x + (screenWorkingArea.width / 2) - rect.width;
                    rect.y = screenWorkingArea.y;
                    break;
                case 1:
                    rect.x = screenWorkingArea.x + (screenWorkingArea.width / 2);
                    rect.y = screenWorkingArea.y;
                    break;
                case 2:
                    rect.x = screenWorkingArea.x + (screenWorkingArea.width / 2) - rect.width;
                    rect.y = heightFit2X ? screenWorkingArea.y + rect.height : screenWorkingArea.yMax - rect.height;
                    break;
                case 3:
                    rect.x = screenWorkingArea.x + (screenWorkingArea.width / 2);
                    rect.y = heightFit2X ? screenWorkingArea.y + rect.height : screenWorkingArea.yMax - rect.height;
                    break;
            }
        }

        /// <summary>
        /// For SizingWindowSide.first this computes an initial placement instead of a resize. When
        /// IsMultiMain, the window is centered on the nearest monitor at DefaultScreenArea size;
        /// otherwise it cascades from that centered point by GcPositionIndex modulo 4, so the steps
        /// repeat every four windows.
        /// </summary>
        void AdjustWindowRect(SizingWindowSide side, Rect workingArea, ref Rect screenArea) {
            if (side != SizingWindowSide.first) {
                CalcMaxWorkingArea(RALVEREL.ScreenSystem.CurrentStyle, workingArea, side, ref screenArea);
            }
            else {
                bool singleProcessFirstPos = RALVEREL.App.IsMultiMain();
                // Without IsMultiMain, the monitor used is the one nearest the window of the
                // process id given in the model's arguments.
                var fitArea = GetNearestMonitorArea(singleProcessFirstPos ? this.hMainWindow.Handle: GetHandleByProcessId(_model.Arguments.mc_process_id));
                var baseScreenArea = RALVEREL.ScreenSystem.CurrentStyle.DefaultScreenArea;
                var adjustPos = new Vector2(fitArea.x + ((fitArea.width / 2) - (baseScreenArea.x / 2)), fitArea.y + ((fitArea.height / 2) - (baseScreenArea.y / 2)));

                if (singleProcessFirstPos == false) {
                    GetCascadePosition(RALVEREL.ScreenSystem.Styles[RALVEREL.ScreenStyleType.WinGame], RALVEREL.App.GcPositionIndex % 4, adjustPos.x, adjustPos.y, ref screenArea);
                }
                else {
                    screenArea = new Rect(adjustPos.x, adjustPos.y, baseScreenArea.x, baseScreenArea.y);
                }
            }
        }

        /// <summary>
        /// Returns this window's handle when IsMultiMain; otherwise it returns the window found for
        /// the model's process id, which is zero when none is found.
        /// </summary>
        public IntPtr GetHandle() {
            if (RALVEREL.App.IsMultiMain())
                return this.hMainWindow.Handle;

            var handle = GetHandleByProcessId(_model.Arguments.mc_process_id);
            return handle;
        }

        /// <summary>
        /// Resets the shared static first, so a result from an earlier lookup is not returned.
        /// EnumWindows returns false when the callback stopped it, so a nonzero shWndCurWnd at that
        /// point is the match; any other outcome gives zero.
        /// </summary>
        public IntPtr GetHandleByProcessId(int dwProcId) {
            shWndCurWnd = IntPtr.Zero;

            if (Win32.EnumWindows(new Win32.EnumWindowsProc(cbfEnumWindowsProc), dwProcId) == false) {
                if (shWndCurWnd != IntPtr.Zero) {
                    return shWndCurWnd;
                }
            }
            return IntPtr.Zero;
        }

        #endregion
    }
}
