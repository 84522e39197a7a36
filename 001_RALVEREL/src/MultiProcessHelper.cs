using System;
using hs_network;

namespace RALVEREL
{
    /// <summary>
    /// Entry point of the PC edition's multi-process service: the lobby process launches one
    /// process per table and both sides exchange packets over the WM_COPYDATA channel. Initialize
    /// creates the process's PCService (which registers itself with LifeCycleSystem) once; until
    /// then, and on platforms that run a single process, every call does nothing and every query
    /// answers "none".
    /// </summary>
    public static class MultiProcessHelper
    {
        private static PCService _service;

        public static void Initialize()
        {
            if (_service != null)
                return;

            _service = new PCService();
            _service.Initialize();
        }

        #region packets
        public static bool WriteAndSend(long gcKey, pk_encoder pk, bool relay = false)
        {
            return _service != null && _service.WriteAndSend(gcKey, pk, relay);
        }

        public static bool WriteAndSend(int gcIndex, pk_encoder pk, bool relay = false)
        {
            return _service != null && _service.WriteAndSend(gcIndex, pk, relay);
        }

        public static bool Send(long gcKey, ushort hv, ushort lv, PacketObject data)
        {
            return _service != null && _service.Send(gcKey, hv, lv, data);
        }

        public static void SendAll(ushort hv, ushort lv, PacketObject data)
        {
            _service?.SendAll(hv, lv, data);
        }

        public static void SendAll(pk_encoder pk, bool relay = false)
        {
            _service?.SendAll(pk, relay);
        }

        public static void SendShowLobby() => _service?.SendShowLobby();

        public static void SendShowLobby(int clubNo, int tourNo, string tourName, long startTime, _e_si_no siNo)
            => _service?.SendShowLobby(clubNo, tourNo, tourName, startTime, siNo);

        public static void SendShowLobby(string nameColor, string buyinTxt, tour._e_satellite_group satelliteGroup, tour._e_satellite_stage satelliteStage)
            => _service?.SendShowLobby(nameColor, buyinTxt, satelliteGroup, satelliteStage);

        public static void SendShowCounter() => _service?.SendShowCounter();
        public static void SendGetMembership() => _service?.SendGetMembership();
        public static void SendSmartFocus(long gcKey) => _service?.SendSmartFocus(gcKey);
        public static void SendGameSetting() => _service?.SendGameSetting();
        public static void SendGMC_Notice(_e_local_gmc_notice type) => _service?.SendGMC_Notice(type);
        #endregion

        #region table processes
        public static void StartProcess(long gcKey, int gcIndex, int clubNo, _e_si_no siNo, int gsNo, int tourNo, int tableNo, int maxSeat, bool finalTableYn)
            => _service?.StartProcess(gcKey, gcIndex, clubNo, siNo, gsNo, tourNo, tableNo, maxSeat, finalTableYn);

        public static void CloseAllTables() => _service?.CloseAllTables();

        /// <summary>The launcher beside the game updates the PC edition (an update's start).</summary>
        public static void StartLauncher() => _service?.StartLauncher();

        /// <summary>A table process opens the table its command line names.</summary>
        public static void AddTable() => _service?.AddTable();

        public static int GetValidProcessCount() => _service != null ? _service.GetValidProcessCount() : 0;

        /// <summary>
        /// Seconds left on the action timer the lobby keeps for the table of gcKey; -1 when that
        /// table has no timer running. False when no table process has that key.
        /// </summary>
        public static bool TryGetRemainSecs(long gcKey, out int remainSecs)
        {
            remainSecs = -1;

            _s_process info = _service?.GetProcessInfo(gcKey);
            if (info == null)
                return false;

            if (info.timer_type != _e_time.none && info.timer != null)
                remainSecs = Math.Max(0, GlobalTimeManager.GetSVRemainSecsByTimer(info.timer));

            return true;
        }
        #endregion

        #region window
        public static IntPtr GetHandle() => _service != null ? _service.Handle : IntPtr.Zero;

        /// <summary>Window and frame titles of a table process follow its table or tournament.</summary>
        public static void SetProcessTitle(long gcKey)
        {
            if (_service == null)
                return;

            _service.SetWindowTitle(gcKey);
            _service.SetFrameTitle(gcKey);
        }

        public static void ShowTopMost() => _service?.ShowTopMost();
        public static void SetMenu(PCVersionMenu menu) => _service?.SetMenu(menu);
        public static void UpdateMenu(long gcKey) => _service?.UpdateMenu(gcKey);
        public static void CompleteEnterGame() => _service?.CompleteEnterGame();
        public static void MenuMaximize(bool maximize) => _service?.MenuMaximize(maximize);
        public static void MenuMinimize() => _service?.MenuMinimize();
        public static void MenuClose() => _service?.MenuClose();
        public static void MenuLayoutCascade() => _service?.MenuLayoutCascade();
        public static void MenuLayoutTile() => _service?.MenuLayoutTile();
        #endregion
    }
}
