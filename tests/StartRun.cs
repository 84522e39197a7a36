using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>The server stand-in, run as its own process on three free ports (HTTP N, lobby N+1, game N+2).</summary>
    public sealed class ServerStandIn : IDisposable
    {
        public readonly int Port;
        private readonly Process _process;

        public ServerStandIn(params string[] options)
        {
            Port = FreePorts();
            _process = StartRun.Dotnet("Server.dll", "--port " + Port + " " + string.Join(" ", options));
            var ready = _process.StandardOutput.ReadLine();
            if (ready == null || !ready.StartsWith("server stand-in"))
                throw new InvalidOperationException("server stand-in did not start: " + ready + _process.StandardError.ReadToEnd());
            new Thread(() => { while (_process.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
        }

        public string Url => "http://127.0.0.1:" + Port;

        private static int FreePorts()
        {
            var random = new Random();
            while (true)
            {
                var port = random.Next(20000, 60000);
                try
                {
                    for (var i = 0; i < 3; i++)
                    {
                        var l = new TcpListener(IPAddress.Loopback, port + i);
                        l.Start();
                        l.Stop();
                    }
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }

        public void Dispose()
        {
            try { _process.Kill(true); } catch (InvalidOperationException) { }
            _process.Dispose();
        }
    }

    /// <summary>Runs the game's start as a user does: typed commands on standard input, the screen on standard output.</summary>
    public static class StartRun
    {
        /// <summary>A guest logs in, makes the club "MyClub" and enters its lobby, where it is the master.</summary>
        public static readonly string[] GuestMakesAClub =
        {
            "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1", "click Create_Club_Button", "wait 2",
            "type _club_name_input_field MyClub", "click _change_btn", "wait 3",
            "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
        };

        /// <summary>In its club's lobby the owner makes the MTT "Big MTT" with a start time and a registration start that has
        /// passed (its registration is open).</summary>
        public static string[] OwnerMakesAnMtt =>
        [
            "click _club_create_game_button_obj", "wait 2", "click _mtt_button", "wait 2",
            "type _mtt_panel/_table_name_input_field Big MTT", "click _mtt_panel/_start_time_text", "wait 2",
            "click _time_toggles/_reg", "wait 1", .. RegStartPassed(), "click _confirmButton", "wait 1", "click _mtt_panel/_create_game_button", "wait 3",
        ];

        // the picker's registration start is the next half hour (hh:30, or the next hour's :00); an hour back and six steps of
        // five minutes back (the minutes wheel turns alone) is hh-1:00 or hh:30, passed. The hour wheel turns alone too: past
        // 23:30 the day goes back first; before 00:30 the minutes alone go back.
        private static string[] RegStartPassed()
        {
            var now = DateTime.Now;
            if (now.Hour == 0 && now.Minute < 30) return ["scroll _minute/_view -6", "wait 1"];
            string[] back = ["scroll _hour/_view -1", "wait 1", "scroll _minute/_view -6", "wait 1"];
            return now.Hour == 23 && now.Minute >= 30 ? ["scroll _date/_view -1", "wait 1", .. back] : back;
        }

        /// <summary>A guest logs in, finds the club 101002 by its number and asks to join it.</summary>
        public static readonly string[] GuestAsksToJoinClub101002 =
        {
            "wait 8", "click _guest_login_button", "wait 6", "click Search_Club_Button", "wait 2",
            "click Key1", "click Key0", "click Key1", "click Key0", "click Key0", "click Key2", "click _search_club_btn", "wait 2", "click buttonJoinObj", "wait 2",
        };

        public static string NewDataDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "ralverel-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs the start with these commands (and quit) against the server; returns what it printed.</summary>
        public static string Run(ServerStandIn server, string dataDir, params string[] commands) => RunOn(null, server, dataDir, commands);

        /// <summary>Runs the start as the player of that platform (GAME_PLATFORM: Android or IPhonePlayer; null: the Linux player).</summary>
        public static string RunOn(string platform, ServerStandIn server, string dataDir, params string[] commands)
        {
            using var process = Dotnet("Start.dll", "", ("GAME_SERVER", server.Url), ("GAME_DATA_DIR", dataDir), ("GAME_PLATFORM", platform ?? ""));
            var output = new System.Text.StringBuilder();
            var reader = new Thread(() => { string line; while ((line = process.StandardOutput.ReadLine()) != null) lock (output) output.AppendLine(line); });
            reader.Start();
            new Thread(() => process.StandardError.ReadToEnd()) { IsBackground = true }.Start();
            foreach (var command in commands)
                process.StandardInput.WriteLine(command);
            process.StandardInput.WriteLine("quit");
            if (!process.WaitForExit(180000))
                process.Kill(true);
            reader.Join(5000);
            lock (output) return output.ToString();
        }

        internal static Process Dotnet(string dll, string args, params (string, string)[] env)
        {
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, dll) + " " + args)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            foreach (var (key, value) in env)
                info.Environment[key] = value;
            return Process.Start(info);
        }
    }
}
