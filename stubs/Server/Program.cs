// Stand-in for the game's servers: starts the HTTP API/CDN (port N), lobby server (N+1) and game servers (N+2) on 127.0.0.1.
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        private const string Usage =
            "usage: Server [--port N] [--force-version X] [--recommend-version X] [--maintenance] [--maintenance-msg TEXT]\n" +
            "              [--csv-version V --csv-file NAME] [--cdn DIR] [--manual-verify] [--push KIND[:TEXT]]... [--rum]\n" +
            "              [--no-membership-catalog] [--no-membership-purchase] [--union NAME] [--approve-unions] [--lucky-draw PRIZE] [--deal-seed N]\n" +
            "              [--extras-table] [--seats-table] [--vpip-table] [--plo-sho-tables] [--kyc-reject REASON|ITEM...] [--invite-earn BRAND] [--club-membership LEVEL:DAYS]\n" +
            "              [--leaderboard TITLE] [--ended-leaderboard TITLE] [--kyc-verify] [--left-tables N] [--game-length SECONDS]\n" +
            "  HTTP on N (default 5080), lobby server on N+1, game servers on N+2, all on 127.0.0.1.";

        public static int Main(string[] args)
        {
            ServerConfig config = new ServerConfig();
            for (int i = 0; i < args.Length; ++i)
            {
                string a = args[i];
                string Next()
                {
                    if (i + 1 >= args.Length) throw new ArgumentException(a + " needs a value");
                    return args[++i];
                }
                try
                {
                    switch (a)
                    {
                        case "--port": config.Port = int.Parse(Next()); break;
                        case "--force-version": config.ForceVersion = Next(); break;
                        case "--recommend-version": config.RecommendVersion = Next(); break;
                        case "--maintenance": config.Maintenance = true; break;
                        case "--maintenance-msg": config.MaintenanceMsg = Next(); break;
                        case "--csv-version": config.CsvVersion = long.Parse(Next()); break;
                        case "--csv-file": config.CsvFile = Next(); break;
                        case "--cdn": config.CdnDir = Next(); break;
                        case "--manual-verify": config.AutoVerify = false; break;
                        case "--push": config.Pushes.Add(Next()); break;
                        case "--rum": config.Rum = true; break;
                        case "--no-membership-catalog": config.NoMembershipCatalog = true; break;
                        case "--no-membership-purchase": config.NoMembershipPurchase = true; break;
                        case "--union": config.Union = Next(); break;
                        case "--approve-unions": config.ApproveUnions = true; break;
                        case "--lucky-draw": config.LuckyDraw = Next(); break;
                        case "--leaderboard": config.Leaderboard = Next(); break;
                        case "--ended-leaderboard": config.EndedLeaderboard = Next(); break;
                        case "--deal-seed": config.DealSeed = int.Parse(Next()); break;
                        case "--extras-table": config.ExtrasTable = true; break;
                        case "--seats-table": config.SeatsTable = true; break;
                        case "--vpip-table": config.VpipTable = true; break;
                        case "--plo-sho-tables": config.PloShoTables = true; break;
                        case "--kyc-reject": config.KycReject = Next(); break;
                        case "--kyc-verify": config.KycVerify = true; break;
                        case "--invite-earn": config.InviteEarn = Next(); break;
                        case "--club-membership": config.ClubMembership = Next(); break;
                        case "--left-tables": config.LeftTables = int.Parse(Next()); break;
                        case "--game-length": config.GameLength = int.Parse(Next()); break;
                        case "-h":
                        case "--help": Console.WriteLine(Usage); return 0;
                        default: throw new ArgumentException("unknown option " + a);
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException)
                {
                    Console.Error.WriteLine(e.Message);
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            ServerState state = new ServerState(config);
            HttpServer http = new HttpServer(state);
            LobbyServer lobby = new LobbyServer(state);
            GameServer games = new GameServer(state);
            http.Start();
            new LinkListener(config.LsPort, "ls", config.AliveSendMs, lobby.Accept).Start();
            new LinkListener(config.GsPort, "gs", config.AliveSendMs, games.Accept).Start();
            Console.WriteLine("server stand-in: http " + config.BaseUrl + "  ls 127.0.0.1:" + config.LsPort + "  gs 127.0.0.1:" + config.GsPort);
            Console.WriteLine("client setting: GAME_SERVER=" + config.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
