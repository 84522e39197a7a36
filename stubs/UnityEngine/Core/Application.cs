// Stand-in for Unity's player statics: Application, Time, Screen, Display, SystemInfo, QualitySettings, GUIUtility, TouchScreenKeyboard.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        private static string s_DataDir;

        // GAME_PLATFORM (Android or IPhonePlayer) makes it the mobile player; the Linux player by default.
        public static RuntimePlatform platform { get; } =
            Environment.GetEnvironmentVariable("GAME_PLATFORM") switch
            {
                "Android" => RuntimePlatform.Android,
                "IPhonePlayer" => RuntimePlatform.IPhonePlayer,
                _ => RuntimePlatform.LinuxPlayer
            };
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static string version => "2.1.800";
        public static string identifier => "com.ralverel.poker";
        public static string productName => "RALVEREL";
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static bool runInBackground { get; set; } = true;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// A fixed value in this stub; Unity reports the device's actual network state, including
        /// NotReachable when it is offline.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        // GAME_DATA_DIR, or a folder under the system's temp folder; made on first use.
        public static string persistentDataPath
        {
            get
            {
                if (s_DataDir == null)
                {
                    string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "ralverel-data");
                    Directory.CreateDirectory(dir);
                    s_DataDir = Path.GetFullPath(dir);
                }
                return s_DataDir;
            }
        }

        /// <summary>
        /// This stub only logs the address; Unity hands it to the system to open in the default
        /// browser or app.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("[Application.OpenURL] " + url);

        public static void Quit() => Hosting.Player.RequestQuit();
        /// <summary>
        /// The exit code is ignored here; Unity passes it to the process as its exit code.
        /// </summary>
        public static void Quit(int exitCode) => Hosting.Player.RequestQuit();
    }

    // Time on the real clock, advanced once per frame by the host.
    public static class Time
    {
        private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        private static double s_LastFrame;
        private static float s_TimeScale = 1f;

        /// <summary>
        /// The stopwatch starts when this class is first used, so this counts from then rather than
        /// from the start of the game.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_Clock.Elapsed.TotalSeconds;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// A private constant here; Unity exposes Time.maximumDeltaTime as a settable property that
        /// uses this value as its default.
        /// </summary>
        private const float maximumDeltaTime = 0.3333333f;

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = Math.Max(0f, value);
        }

        internal static void Begin() => s_LastFrame = s_Clock.Elapsed.TotalSeconds;

        internal static void Advance()
        {
            double now = s_Clock.Elapsed.TotalSeconds;
            float dt = Math.Min((float)(now - s_LastFrame), maximumDeltaTime);
            s_LastFrame = now;
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * s_TimeScale;
            time += deltaTime;
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static Rect safeArea => new Rect(0f, 0f, width, height);
        public static int sleepTimeout { get; set; }
    }

    public class Display
    {
        public static Display main { get; } = new Display();
        public static Display[] displays { get; } = { main };
        public int systemHeight => Screen.height;
        public int renderingHeight => Screen.height;
    }

    public enum OperatingSystemFamily
    {
        Other = 0,
        MacOSX = 1,
        Windows = 2,
        Linux = 3
    }

    public static class SystemInfo
    {
        private static string s_DeviceId;

        public static string deviceModel => "Linux PC";
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        public static OperatingSystemFamily operatingSystemFamily => OperatingSystemFamily.Linux;

        // Stable per data folder: made once and kept in a file there.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_DeviceId != null) return s_DeviceId;
                string file = Path.Combine(Application.persistentDataPath, "device-id");
                if (File.Exists(file)) s_DeviceId = File.ReadAllText(file).Trim();
                if (string.IsNullOrEmpty(s_DeviceId))
                {
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Guid.NewGuid().ToString()));
                    s_DeviceId = Convert.ToHexString(hash).ToLowerInvariant();
                    File.WriteAllText(file, s_DeviceId);
                }
                return s_DeviceId;
            }
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public class GUIUtility
    {
        // The system clipboard of a headless player: kept in memory.
        public static string systemCopyBuffer { get; set; } = "";
    }

    public class TouchScreenKeyboard
    {
        public static Rect area => Rect.zero;
    }
}
