using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Static facts about the running application: platform, process role (PC edition: one lobby
    /// process and one process per table), the table's gc key, and the server site in use.
    /// The process type must be set (PCService does it first) before anything asks IsMultiMain,
    /// IsMultiGame or IsHorizontal. Any other platform than the Windows player runs a single
    /// process.
    /// </summary>
    public static class App
    {
        public const int InvalidGcPositionIndex = -1;

        public static ProcessType AppProcessType { get; private set; } = ProcessType.Single;

        /// <summary>Gc key of the table this process shows (table process only).</summary>
        public static long GcKey { get; set; }

        /// <summary>Slot index of this table process, used to cascade windows and name logs.</summary>
        public static int GcPositionIndex { get; set; } = InvalidGcPositionIndex;

        public static SiteType CurrentSiteType { get; set; } = SiteType.Live;

        public static readonly Dictionary<SiteType, string> SiteNames = new Dictionary<SiteType, string>
        {
            { SiteType.DEV, "DEV" },
            { SiteType.QA, "QA" },
            { SiteType.Local, "Local" },
            { SiteType.CheckLive, "CheckLive" },
            { SiteType.Live, "Live" },
        };

        public static void SetAppProcessType(ProcessType type)
        {
            AppProcessType = type;
        }

        /// <summary>
        /// The Windows desktop edition always runs as lobby and table processes; PCService then
        /// sets which of the two this process is.
        /// </summary>
        public static bool IsMultiProcess() => AppProcessType != ProcessType.Single || IsPc();
        public static bool IsSingleProcess() => !IsMultiProcess();
        public static bool IsMultiMain() => AppProcessType == ProcessType.MultiMain;
        public static bool IsMultiGame() => AppProcessType == ProcessType.MultiGame;

        /// <summary>A table process shows the table in landscape; every other process is portrait.</summary>
        public static bool IsHorizontal() => IsMultiGame();

        public static bool IsEditor() => Application.isEditor;
        public static bool IsAos() => Application.platform == RuntimePlatform.Android;
        public static bool IsIos() => Application.platform == RuntimePlatform.IPhonePlayer;
        public static bool IsMobile() => IsAos() || IsIos();

        /// <summary>The Windows desktop edition (the WinAPI window and multi-process code).</summary>
        public static bool IsPc() => Application.platform == RuntimePlatform.WindowsPlayer;

        public static bool IsLive() => CurrentSiteType == SiteType.Live;
        public static bool IsCheckLive() => CurrentSiteType == SiteType.CheckLive;
        /// <summary>Any development server: DEV, QA or a local one.</summary>
        public static bool IsDev() => CurrentSiteType == SiteType.DEV || CurrentSiteType == SiteType.QA || CurrentSiteType == SiteType.Local;

        public static void ApplicationQuit()
        {
            Application.Quit();
        }
    }
}
