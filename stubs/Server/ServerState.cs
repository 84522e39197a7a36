// Stand-in for the game's servers: the in-memory state every HTTP, lobby and game-server answer is computed from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Server
{
    /// <summary>Settings that drive the start job's branches; set from the command line.</summary>
    public class ServerConfig
    {
        public int Port = 5080;
        /// <summary>ClientInfo v_force: an app version at or below it must update (empty: none).</summary>
        public string ForceVersion = "";
        /// <summary>ClientInfo v_recommand: an app version at or below it is offered an update.</summary>
        public string RecommendVersion = "";
        /// <summary>Maintenance window; when on, ClientInfo says m_yn 1 and maintenance.txt is served.</summary>
        public bool Maintenance = false;
        public string MaintenanceMsg = "Server maintenance";
        public DateTime MaintenanceStartUtc = DateTime.UtcNow.AddMinutes(-1);
        public DateTime MaintenanceEndUtc = DateTime.UtcNow.AddHours(1);
        /// <summary>Localisation sheet version and file name (served from the CDN folder under csv/).</summary>
        public long CsvVersion = 0;
        public string CsvFile = "";
        /// <summary>Folder with CDN files: csv/..., assetbundle/..., config/...; none by default.</summary>
        public string CdnDir = "";
        /// <summary>When false, an e-mail address counts as verified only after its /verify link was opened.</summary>
        public bool AutoVerify = true;
        public int AliveSendMs = 5000;
        public int AliveExpireMs = 30000;

        public int HttpPort => Port;
        public int LsPort => Port + 1;
        public int GsPort => Port + 2;
        public string BaseUrl => "http://127.0.0.1:" + Port;
    }

    public class Account
    {
        public long UserNo;
        /// <summary>Log-in id: the e-mail for e-mail accounts, the provider's id for SNS and guest accounts.</summary>
        public string LoginId = "";
        public byte AccType;
        public string Email = "";
        /// <summary>Password as the client sends it (GlobalFunction.MD5Hash of the typed text).</summary>
        public string PwHash = "";
        public string Nickname = "";
        public string Country = "US";
        public string Subdivision = "";
        public string Img = "";
        public byte Lang;
        public string SessionKey = "";
        public string OtpSessionKey = "";
        public string AutoLoginPw = "";
        public bool NewUser = true;
        /// <summary>Currency type (_e_currency) to amount.</summary>
        public Dictionary<byte, long> Balances = new Dictionary<byte, long>();
        public List<int> Clubs = new List<int>();
    }

    public class Club
    {
        public int ClubNo;
        public string Name = "";
        public long OwnerUserNo;
        public string Notice = "";
        /// <summary>user_no to the member's club chips.</summary>
        public Dictionary<long, long> Members = new Dictionary<long, long>();
        public List<int> Tables = new List<int>();
    }

    public class TableConf
    {
        public int TableNo;
        public int ClubNo;
        public int TourNo;
        public string Name = "";
        /// <summary>si_no: 100 is no-limit hold'em ring.</summary>
        public ushort SiNo = 100;
        public byte MaxSeat = 6;
        public long SB = 1, BB = 2, Ante = 0;
        public long BuyinMin = 40, BuyinMax = 200;
        public int ActionSeconds = 15;
    }

    public class Tournament
    {
        public int TourNo;
        public int ClubNo;
        public string Name = "";
        public long BuyIn;
        public DateTime StartUtc;
        public List<long> Registered = new List<long>();
    }

    public class PendingEmail
    {
        public string Email = "";
        public string Key = "";
        public bool Verified;
        /// <summary>What the code is for: "register", "forgot" or "bind".</summary>
        public string Purpose = "";
        public long UserNo;
    }

    /// <summary>All state of the stand-in; every member is used under lock(this).</summary>
    public class ServerState
    {
        public readonly ServerConfig Config;
        public readonly Dictionary<long, Account> Accounts = new Dictionary<long, Account>();
        public readonly Dictionary<int, Club> Clubs = new Dictionary<int, Club>();
        public readonly Dictionary<int, TableConf> Tables = new Dictionary<int, TableConf>();
        public readonly Dictionary<int, Tournament> Tournaments = new Dictionary<int, Tournament>();
        public readonly Dictionary<string, PendingEmail> Emails = new Dictionary<string, PendingEmail>(StringComparer.OrdinalIgnoreCase);
        /// <summary>PC web log-in: c_key to the finished SNS log-in (provider id, token).</summary>
        public readonly Dictionary<string, KeyValuePair<string, string>> SnsLogins = new Dictionary<string, KeyValuePair<string, string>>();
        /// <summary>Game-server link keys handed out by GS_Info: gc_key to (user_no, table_no).</summary>
        public readonly Dictionary<long, KeyValuePair<long, int>> GcKeys = new Dictionary<long, KeyValuePair<long, int>>();
        public readonly Random Rng = new Random();

        private long _nextUserNo = 100001;
        private int _nextClubNo = 1001;
        private int _nextTableNo = 1;
        private int _nextTourNo = 1;

        /// <summary>The club every new account joins, so a fresh account has a table to reach.</summary>
        public int HouseClubNo { get; private set; }

        public const long StartDiamonds = 1000;
        public const long StartClubChips = 10000;

        public ServerState(ServerConfig config_)
        {
            Config = config_;
            Club house = NewClub("Stand-in Club", 0);
            HouseClubNo = house.ClubNo;
            NewTable(house, "NLH 1/2", 100, 6, 1, 2, 40, 200);
            NewTable(house, "NLH 5/10", 100, 9, 5, 10, 200, 1000);
        }

        public Club NewClub(string name_, long owner_)
        {
            Club c = new Club { ClubNo = _nextClubNo++, Name = name_, OwnerUserNo = owner_ };
            Clubs[c.ClubNo] = c;
            if (owner_ != 0) Join(c, owner_);
            return c;
        }

        public TableConf NewTable(Club club_, string name_, ushort si_no_, byte max_seat_, long sb_, long bb_, long min_, long max_)
        {
            TableConf t = new TableConf { TableNo = _nextTableNo++, ClubNo = club_.ClubNo, Name = name_, SiNo = si_no_, MaxSeat = max_seat_, SB = sb_, BB = bb_, BuyinMin = min_, BuyinMax = max_ };
            Tables[t.TableNo] = t;
            club_.Tables.Add(t.TableNo);
            return t;
        }

        public Tournament NewTournament(Club club_, string name_, long buyin_, DateTime start_utc_)
        {
            Tournament t = new Tournament { TourNo = _nextTourNo++, ClubNo = club_.ClubNo, Name = name_, BuyIn = buyin_, StartUtc = start_utc_ };
            Tournaments[t.TourNo] = t;
            return t;
        }

        public void Join(Club club_, long user_no_)
        {
            if (!club_.Members.ContainsKey(user_no_)) club_.Members[user_no_] = StartClubChips;
            Account a;
            if (Accounts.TryGetValue(user_no_, out a) && !a.Clubs.Contains(club_.ClubNo)) a.Clubs.Add(club_.ClubNo);
        }

        public Account NewAccount(string login_id_, byte acc_ty_, string email_, string pw_hash_)
        {
            Account a = new Account
            {
                UserNo = _nextUserNo++,
                LoginId = login_id_ ?? "",
                AccType = acc_ty_,
                Email = email_ ?? "",
                PwHash = pw_hash_ ?? "",
            };
            a.Nickname = "Player" + a.UserNo;
            a.Balances[1] = StartDiamonds;
            Accounts[a.UserNo] = a;
            Club house;
            if (Clubs.TryGetValue(HouseClubNo, out house)) Join(house, a.UserNo);
            return a;
        }

        public Account FindByLogin(byte acc_ty_, string login_id_)
        {
            return Accounts.Values.FirstOrDefault(a => a.AccType == acc_ty_ && string.Equals(a.LoginId, login_id_, StringComparison.OrdinalIgnoreCase));
        }

        public Account FindByEmail(string email_)
        {
            if (string.IsNullOrEmpty(email_)) return null;
            return Accounts.Values.FirstOrDefault(a => string.Equals(a.Email, email_, StringComparison.OrdinalIgnoreCase));
        }

        public Account FindBySession(long user_no_, string session_key_)
        {
            Account a;
            if (Accounts.TryGetValue(user_no_, out a) && !string.IsNullOrEmpty(session_key_) && (a.SessionKey == session_key_ || a.OtpSessionKey == session_key_))
                return a;
            return null;
        }

        public string NewKey()
        {
            byte[] b = new byte[16];
            Rng.NextBytes(b);
            return Convert.ToHexString(b).ToLowerInvariant();
        }

        public long NewGcKey()
        {
            long k;
            do { k = Rng.NextInt64(1, long.MaxValue); } while (GcKeys.ContainsKey(k));
            return k;
        }

        #region CDN files
        /// <summary>A CDN file (path under the CDN folder, e.g. "csv/All.csv"); null when the server has none.</summary>
        public byte[] CdnFile(string rel_path_)
        {
            if (rel_path_ == "config/maintenance.txt" && Config.Maintenance)
                return Encoding.UTF8.GetBytes(MaintenanceText());
            if (string.IsNullOrEmpty(Config.CdnDir) || rel_path_.Contains(".."))
                return null;
            string path = Path.Combine(Config.CdnDir, rel_path_);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>The maintenance notice as ApiManager reads it: start_dt, end_dt and one msg_&lt;language&gt; per language.</summary>
        public string MaintenanceText()
        {
            var o = new Dictionary<string, string>
            {
                ["start_dt"] = Config.MaintenanceStartUtc.ToString("yyyy-MM-dd HH:mm:ss"),
                ["end_dt"] = Config.MaintenanceEndUtc.ToString("yyyy-MM-dd HH:mm:ss"),
            };
            foreach (string lang in Enum.GetNames(typeof(RALVEREL._e_language)))
                o["msg_" + lang.ToLowerInvariant()] = Config.MaintenanceMsg;
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }

        public static string Sha256(byte[] data_)
        {
            if (data_ == null) return "";
            return Convert.ToHexString(SHA256.HashData(data_)).ToLowerInvariant();
        }
        #endregion
    }
}
