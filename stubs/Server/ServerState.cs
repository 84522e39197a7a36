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
        /// <summary>Server notices to send, in order, once each, after a log-in ("KIND" or "KIND:TEXT"; see LobbyServer.Account).</summary>
        public List<string> Pushes = new List<string>();
        /// <summary>ClientInfo rum_yn: the client runs its network checks (NetTester) every RumSec seconds.</summary>
        public bool Rum = false;
        public int RumSec = 300;
        /// <summary>ClientInfo carries no membership (subscription) catalogue, so the client's store does not start.</summary>
        public bool NoMembershipCatalog = false;
        /// <summary>Subscription_Before answers that the player can't buy a membership (is_unable_pruchase).</summary>
        public bool NoMembershipPurchase = false;
        /// <summary>The house club has a fourth table, NLH 1/2 RIT, that runs it multiple times, offers all-in insurance and squeezes the river.</summary>
        public bool ExtrasTable = false;
        /// <summary>The house club has a table, NLH 1/2 Straddle, with straddles and bomb pots on (two house players sit with a player).</summary>
        public bool SeatsTable = false;
        /// <summary>The house club has a table, NLH 1/2 VPIP, that seats only players whose recorded VPIP is 20% or more.</summary>
        public bool VpipTable = false;
        /// <summary>The house club has two tables of other games: PLO Hi-Lo 1/2 (Omaha hi-lo, four cards) and 6+ 1/2 (six-plus hold'em).</summary>
        public bool PloShoTables = false;
        /// <summary>The house club heads an approved union of this name (ID 0501), so other clubs can apply to join one.</summary>
        public string Union;
        /// <summary>The operator approves each union a club creates at once (no creation pending state).</summary>
        public bool ApproveUnions = false;
        /// <summary>A lucky draw event of this prize runs (started yesterday, ends in six days, drawn in seven); empty: none.</summary>
        public string LuckyDraw = "";
        /// <summary>The house club runs a leaderboard of this title (started an hour ago, ends in a day, 500.00 chips to its first); empty: none.</summary>
        public string Leaderboard = "";
        /// <summary>The house club has a leaderboard of this title that ended an hour ago (it ran a day); empty: none.</summary>
        public string EndedLeaderboard = "";
        /// <summary>"REASON|ITEM|ITEM...": the review of each /kyc upload rejects it with that reason and those items; empty: it stays in review.</summary>
        public string KycReject = "";
        /// <summary>The review of each /kyc upload verifies it at once; false: it stays in review (or --kyc-reject rejects it).</summary>
        public bool KycVerify;
        /// <summary>An invite-and-earn event of this brand runs until the house club's tournament starts (home banner, page); empty: none.</summary>
        public string InviteEarn = "";
        /// <summary>"LEVEL:DAYS": each club a player makes holds that club membership level, ending in that many days; empty: none.</summary>
        public string ClubMembership = "";
        /// <summary>The dealer shuffles with this seed (the same cards each run, for tests); null: unseeded.</summary>
        public int? DealSeed;
        /// <summary>The house club has this many more tables, NLH 0.1/0.2 #1 and on, at each of which a new account holds a seat
        /// (as tables left in progress on another device).</summary>
        public int LeftTables;
        /// <summary>Each club ring table's game length in seconds, whatever its game's (to run its end); null: its game's.</summary>
        public int? GameLength;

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
        /// <summary>Password (as the client hashes it) of the e-mail bound to a guest or SNS account; empty: none set.</summary>
        public string EmailPwHash = "";
        /// <summary>Blocked by the operator (SYS_Block_INFO): its log-ins are refused.</summary>
        public bool Blocked;
        /// <summary>The account's last lobby log-in (seconds since 1970).</summary>
        public long LastLogin;
        public ProfileData Profile = new ProfileData();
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
        public ClubMore More = new ClubMore();
        /// <summary>user_no to when the member joined (seconds since 1970).</summary>
        public Dictionary<long, long> Joined = new Dictionary<long, long>();
    }

    public class TableConf
    {
        public int TableNo;
        public int ClubNo;
        public int TourNo;
        public string Name = "";
        /// <summary>si_no: 101 is no-limit hold'em ring.</summary>
        public ushort SiNo = 101;
        public byte MaxSeat = 6;
        public long SB = 100, BB = 200, Ante = 0;   // hundredths, as the client shows them
        public long BuyinMin = 4000, BuyinMax = 20000;
        public int ActionSeconds = 15;
        /// <summary>Run it multiple times offered on an all-in run-out, all-in insurance offered on the turn, and the river squeezed open by a player in it (table options, off by default).</summary>
        public bool Rit, Squeeze, Aii;
        /// <summary>The club's host approves each buy-in (autho_buyin_yn of the game's option or template).</summary>
        public bool AuthoBuyin;
        /// <summary>The VPIP a player must have to sit (basis points; 0: none) and the restriction's hand count (restrict_vpip_bps, restrict_vpip_hand).</summary>
        public ushort VpipBps;
        public byte VpipHands;
        /// <summary>The players at which the club table starts itself (auto_start_player_cnt of the template); 0: its host starts it.</summary>
        public int AutoStartCnt = 2;
        /// <summary>The club game's length in minutes (game_length_minute of its template or option); 0: none given (an hour).</summary>
        public int GameLength;
        /// <summary>A private game's password (empty: none), and the players who gave it.</summary>
        public string Password = "";
        public HashSet<long> PasswordOk = new HashSet<long>();
    }

    public class Tournament
    {
        public int TourNo;
        public int ClubNo;
        public string Name = "";
        public long BuyIn;
        public DateTime StartUtc;
        public List<long> Registered = new List<long>();
        /// <summary>si_no: the game's code, 2xx MTT, 3xx SNG (the online satellites play Hold'em MTT, 201).</summary>
        public ushort SiNo = 201;
        public byte MaxSeat = 9;
        public long StartChip = 10000;
        /// <summary>Online satellite stage (tour._e_satellite_stage); 0 for a club tournament.</summary>
        public byte Stage;
        /// <summary>Ticket currency (_e_currency) one entry takes; 0 for none.</summary>
        public byte TicketCurrency;
        /// <summary>Ticket currency (_e_currency) the winners get; 0 for none.</summary>
        public byte PrizeTicket;
        public long Fee;
        /// <summary>The payout scheme the host chose (a club MTT's percent_n, a club sit-and-go's club_sng_type_n).</summary>
        public RALVEREL.tour._e_auto_payout_type PayoutTy = RALVEREL.tour._e_auto_payout_type.percent_10;
        /// <summary>The least players an MTT starts with (a club MTT's form or template; 2 where none gave one).</summary>
        public int MinPlayers = 2;
        public int MaxPlayers = 100;
        public byte ReEntries = 1;
        /// <summary>The host's guaranteed prize.</summary>
        public long Guarantee;
        /// <summary>What each re-entry costs, in order (buy-in and fee; the last for the re-entries after it; none: as the first entry).</summary>
        public List<(long BuyIn, long Fee)> ReEntryCosts = new List<(long, long)>();
        /// <summary>Late registration's minutes after the start, and when registration opens (Unix seconds; 0: a day before the start).</summary>
        public int LrMinutes = 30;
        public long RegStart;
        /// <summary>A club satellite: the MTT its winner is registered for (0: none); and the stage a club MTT answers
        /// (stage_1 for a satellite, stage_final for the MTT satellites feed; 0: none).</summary>
        public int SatTarget;
        public byte ClubStage;
        /// <summary>A club multi-day event: its number (its first day-1 flight's tour_no; 0: none), this day's step
        /// (tour._e_multiday_step) and the blind level day 1 ends at.</summary>
        public int MultidayNo, MultidayEndLevel;
        public byte MultidayStep;
        /// <summary>user_no to the entries the player bought (first entry and re-entries).</summary>
        public Dictionary<long, byte> Entries = new Dictionary<long, byte>();
        /// <summary>The places the game servers gave, in the order the players finished (user_no 0: the house player).</summary>
        public List<(long UserNo, string Name, int Rank, long Prize)> Places = new List<(long, string, int, long)>();
        /// <summary>When the tournament ended (Unix seconds; 0 while it has not).</summary>
        public long End;
        /// <summary>user_no to when the game servers last knocked the player out (Unix seconds).</summary>
        public Dictionary<long, long> Finished = new Dictionary<long, long>();
        /// <summary>A bounty tournament: its kind (tour._e_bounty; 0: none), the share of each buy-in set on the player's head
        /// (_e_bounty_amt), and user_no to the bounties the player was paid for knock-outs.</summary>
        public byte BountyTy, BountyAmt;
        public Dictionary<long, long> BountyWon = new Dictionary<long, long>();
        /// <summary>The bounty part of one buy-in (1/4, 1/3, 1/2 or 2/3 of it).</summary>
        public long Bounty => BountyTy == 0 ? 0 : BuyIn * new[] { 0, 1, 1, 1, 2 }[BountyAmt] / new[] { 1, 4, 3, 2, 3 }[BountyAmt];
        /// <summary>What of one buy-in goes to the prize pool: the buy-in less its bounty part.</summary>
        public long PoolBuyIn => BuyIn - Bounty;
        /// <summary>The bounty parts of the buy-ins taken (entries and re-entries), set on the players' heads.</summary>
        public long BountyPool => Bounty * Entries.Values.Sum(e => e);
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
        /// <summary>The runs of the club ring tables (a game each), oldest first: kept by the game servers (GameServer.ClubData.cs).</summary>
        public readonly List<RingGame> Games = new List<RingGame>();
        public readonly Dictionary<string, PendingEmail> Emails = new Dictionary<string, PendingEmail>(StringComparer.OrdinalIgnoreCase);
        /// <summary>PC web log-in: c_key to the finished SNS log-in (provider id, token).</summary>
        public readonly Dictionary<string, KeyValuePair<string, string>> SnsLogins = new Dictionary<string, KeyValuePair<string, string>>();
        /// <summary>Game-server links granted by GS_Info: the client's gc_key and its user_no to the table_no.</summary>
        public readonly Dictionary<(long gcKey, long userNo), int> GcKeys = new Dictionary<(long gcKey, long userNo), int>();
        public readonly Random Rng = new Random();
        /// <summary>The dealer's shuffles (seeded by --deal-seed).</summary>
        public readonly Random DealRng;
        /// <summary>Log-ins (account type, login id) of deleted accounts.</summary>
        public readonly HashSet<KeyValuePair<byte, string>> DeletedLogins = new HashSet<KeyValuePair<byte, string>>();
        /// <summary>System notices (conf p=5): number to (title, text).</summary>
        public readonly Dictionary<int, KeyValuePair<string, string>> SystemNotices = new Dictionary<int, KeyValuePair<string, string>>();
        /// <summary>System inbox notices every account sees (Inbox_System_List).</summary>
        public readonly List<InboxMessage> SystemInbox = new List<InboxMessage>();
        /// <summary>The shop: catalogues, purchases and memberships.</summary>
        public readonly ShopState Shop = new ShopState();
        /// <summary>Lobby banners, in the order the home panel shows them.</summary>
        public readonly List<BannerConf> Banners = new List<BannerConf>();
        /// <summary>Club administration: vaults, trades, chip requests, agents, unions, leaderboards, host settings.</summary>
        public readonly ClubAdminState ClubAdmin = new ClubAdminState();
        /// <summary>Coupon codes players can redeem (ME_Coupon_Reward), upper-case.</summary>
        public readonly Dictionary<string, CouponConf> Coupons = new Dictionary<string, CouponConf>();
        /// <summary>Set by the game servers: the seats of a table (seat index, user_no or 0 for the house, name, chips).</summary>
        public Func<int, List<(int seat, long user_no, string name, long chips)>> SeatsOf = t => new List<(int, long, string, long)>();
        /// <summary>Raised by the game servers when a seat of a table (table_no) frees up.</summary>
        public Action<int> SeatFreed;
        /// <summary>Set by the game servers: a running tournament's (tour_no) blind level and the players at its tables.</summary>
        public Func<int, (int level, List<(long user_no, long chips)> seats)> TourTablesOf = t => (0, new List<(long, long)>());
        /// <summary>Set by the game servers: the clock of a running tournament's (tour_no) table as the table plays it (level, blinds
        /// and the level's end; null while no table plays), the level's length in seconds, the next break or the one on (0 once
        /// over), the entries (the house player's too) and the winner's prize.</summary>
        public Func<int, (RALVEREL.gcs_tco.P_TGM_Tour_Level_INFO level, int level_seconds, long break_start, long break_end, int entries, long prize)> TourClockOf = t => (null, 0, 0, 0, 0, 0);
        /// <summary>Set by the game servers: the hands of a tournament (tour_no) a player played, oldest first, as that player sees them.</summary>
        public Func<int, Account, List<RALVEREL.gcs.P_Hnd_Hst_Data>> TourHandsOf = (t, a) => new List<RALVEREL.gcs.P_Hnd_Hst_Data>();
        /// <summary>Set by the game servers: the hands of a club ring game (RingGame.GameNo) a player played, oldest first, as that player sees them.</summary>
        public Func<int, Account, List<RALVEREL.gcs.P_Hnd_Hst_Data>> RingHandsOf = (g, a) => new List<RALVEREL.gcs.P_Hnd_Hst_Data>();
        /// <summary>Raised by the game servers when a player (user_no) is knocked out of a tournament.</summary>
        public Action<Tournament, long> TourBustOut;
        /// <summary>Raised by the game servers when a running tournament's table goes up a blind level.</summary>
        public Action<Tournament> TourLevelUp;
        /// <summary>Raised by the game servers when a club satellite's winner (user_no) is registered for the MTT it feeds.</summary>
        public Action<Tournament, long> TourRegistered;
        /// <summary>Raised by the lobby when a club's host stops a tournament.</summary>
        public Action<Tournament> TourStop;
        /// <summary>The tables of --left-tables, and (set by the game servers) the seat a new account takes at one of them.</summary>
        public readonly List<int> LeftTables = new List<int>();
        public Action<int, Account> SeatLeft;
        /// <summary>Set by the lobby: a player's membership grade while it lasts (none otherwise).</summary>
        public Func<Account, RALVEREL._e_user_membership> MembershipOf = a => RALVEREL._e_user_membership.none;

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
            DealRng = config_.DealSeed.HasValue ? new Random(config_.DealSeed.Value) : new Random();
            Club house = NewClub("Stand-in Club", 0);
            HouseClubNo = house.ClubNo;
            // amounts in hundredths, as the client shows them (100 is 1.00)
            NewTable(house, "NLH 1/2", 101, 6, 100, 200, 4000, 20000);
            NewTable(house, "NLH 5/10", 101, 9, 500, 1000, 20000, 100000);
            NewTable(house, "Private 1/2", 101, 6, 100, 200, 4000, 20000).Password = "1234";
            if (config_.ExtrasTable)
            {
                TableConf x = NewTable(house, "NLH 1/2 RIT", 101, 6, 100, 200, 4000, 20000);
                x.Rit = x.Aii = x.Squeeze = true;
            }
            for (int i = 1; i <= config_.LeftTables; i++)
                LeftTables.Add(NewTable(house, "NLH 0.1/0.2 #" + i, 101, 6, 10, 20, 400, 2000).TableNo);
            if (config_.PloShoTables)
            {
                NewTable(house, "PLO Hi-Lo 1/2", 106, 6, 100, 200, 4000, 20000);
                NewTable(house, "6+ 1/2", 104, 6, 100, 200, 4000, 20000);
            }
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
            club_.Joined.TryAdd(user_no_, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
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
            a.Balances[(byte)RALVEREL._e_currency.jewel] = StartDiamonds;
            Accounts[a.UserNo] = a;
            Club house;
            if (Clubs.TryGetValue(HouseClubNo, out house)) Join(house, a.UserNo);
            foreach (int t in LeftTables) SeatLeft?.Invoke(t, a);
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

    /// <summary>A club's details beyond the basics: images, notices, settings, join requests, templates, wait lists.</summary>
    public class ClubMore
    {
        public string Img = "";
        public string CoverImg = "";
        public string Country = "US";
        public byte CurrencySymbol;
        public short TimeZoneMinute;
        public string PopupTitle = "", PopupBody = "";
        public long PopupStart, PopupEnd;
        public int PopupVer;
        public bool AutoApprove;
        /// <summary>Join requests: user_no to (message, referrer id), in the order they came.</summary>
        public List<KeyValuePair<long, KeyValuePair<string, string>>> Applicants = new List<KeyValuePair<long, KeyValuePair<string, string>>>();
        public List<ClubTemplate> Templates = new List<ClubTemplate>();
        /// <summary>table_no to the user_nos waiting for a seat, first come first.</summary>
        public Dictionary<int, List<long>> WaitLists = new Dictionary<int, List<long>>();
        public int NextTemplateNo = 1;
    }

    /// <summary>A saved game template of a club: exactly one of Ring, Sng, Mtt is set.</summary>
    public class ClubTemplate
    {
        public int TemplateNo;
        public ushort SiNo;
        public RALVEREL.lcs._s_club_rg_templ Ring;
        public RALVEREL.lcs._s_club_sng_templ Sng;
        public RALVEREL.lcs._s_club_mtt_templ Mtt;
    }

    public class BannerConf
    {
        /// <summary>_e_banner: 1 url, 2 shop, 3 tour, 4 satellite, 5 brand tour, 6 popup.</summary>
        public byte Type;
        public string LinkTxt = "";
        public int LinkNo;
        public byte LinkStage;
        public string Img = "";
    }

    /// <summary>The shop's catalogues (sent in ClientInfo and conf p=7) and what was bought.</summary>
    public class ShopState
    {
        /// <summary>Diamond packs: store product id, price (cents), diamonds.</summary>
        public List<global::inapp.diamond> Diamonds = new List<global::inapp.diamond>
        {
            new global::inapp.diamond { id = "dia_100", name = "100 Diamonds", price = 99, quantity = 100, img = "" },
            new global::inapp.diamond { id = "dia_550", name = "550 Diamonds", price = 499, quantity = 550, img = "" },
            new global::inapp.diamond { id = "dia_1200", name = "1200 Diamonds", price = 999, quantity = 1200, img = "" },
        };
        /// <summary>Player memberships (subscriptions): grade is _e_user_membership.</summary>
        public List<global::inapp.subscription> Subscriptions = new List<global::inapp.subscription>
        {
            new global::inapp.subscription { id = "membership_standard", grade = 1, price = 999, img = "" },
            new global::inapp.subscription { id = "membership_platinum", grade = 2, price = 1999, img = "" },
        };
        /// <summary>Club membership levels: diamonds, member limit, days.</summary>
        public List<RALVEREL.Api.ClubMembershipInfo> ClubLevels = new List<RALVEREL.Api.ClubMembershipInfo>
        {
            new RALVEREL.Api.ClubMembershipInfo { lv = 1, jewel = 100, member = 50, day = 30 },
            new RALVEREL.Api.ClubMembershipInfo { lv = 2, jewel = 300, member = 200, day = 30 },
            new RALVEREL.Api.ClubMembershipInfo { lv = 3, jewel = 800, member = 1000, day = 30 },
        };
        /// <summary>Memberships a club admin can gift a member: grade (_e_user_membership), days, diamonds.</summary>
        public List<RALVEREL.Api.SendMembershipInfo> GiftMemberships = new List<RALVEREL.Api.SendMembershipInfo>
        {
            new RALVEREL.Api.SendMembershipInfo { grade = 1, day = 30, jewel = 300, gp_no = 1 },
            new RALVEREL.Api.SendMembershipInfo { grade = 2, day = 30, jewel = 600, gp_no = 2 },
        };
        /// <summary>Store order ids already credited (a repeat is refused).</summary>
        public HashSet<string> Orders = new HashSet<string>();
        /// <summary>user_no to the subscription purchase in progress (Step1): key, product id, buy type.</summary>
        public Dictionary<long, (string key, string product_id, byte buy_ty)> SubscriptionSteps = new Dictionary<long, (string, string, byte)>();
        /// <summary>club_no to its membership: level and expiry (seconds since 1970).</summary>
        public Dictionary<int, (byte level, long expire)> ClubMemberships = new Dictionary<int, (byte, long)>();
    }

    /// <summary>An account's profile extras: nickname change, KYC, NFT wallet, labels and notes, settings, career, inbox.</summary>
    public class ProfileData
    {
        public bool NicknameChanged;
        /// <summary>Unix time of the next allowed profile change (0: now).</summary>
        public long NextChangeTime;
        /// <summary>_e_kyc_state: none, review (after the /kyc upload), verify, reject.</summary>
        public byte KycState;
        public string KycName = "", KycCountry = "", KycAddress1 = "", KycAddress2 = "", KycBirthday = "";
        public string KycRejectReason = "";
        public List<string> KycRejectItems = new List<string>();
        public string NftWallet = "";
        public List<NftItem> Nfts = new List<NftItem>();
        /// <summary>The avatar image an NFT of the wallet was set as (Profile_Avatar_Change with its contract).</summary>
        public string NftAvatarImg = "";
        public NftItem NftAvatar;
        /// <summary>label number to its name (the player's own label names).</summary>
        public Dictionary<byte, string> Labels = new Dictionary<byte, string>();
        /// <summary>Other players' user_no to the label and note this account gave them.</summary>
        public Dictionary<long, PlayerMark> Marks = new Dictionary<long, PlayerMark>();
        /// <summary>Setting_Change JSON (atu_use, atu_set1, atu_set2, ...).</summary>
        public string SettingJson = "";
        /// <summary>_e_user_config to its value (User_Config_Set).</summary>
        public Dictionary<ushort, string> UserConfigs = new Dictionary<ushort, string>();
        public List<CareerGame> Career = new List<CareerGame>();
        public List<ClubInboxMessage> ClubInbox = new List<ClubInboxMessage>();
        public int InboxSysSeen;
        public int InboxClubSeen;
    }

    public class NftItem
    {
        public string Wallet = "", Contract = "", TokenId = "", Name = "", ImgUrl = "";
    }

    public class PlayerMark
    {
        public byte Label;
        public string Note = "";
    }

    /// <summary>One finished game of an account, for the career popup.</summary>
    public class CareerGame
    {
        public int ClubNo;
        public RALVEREL._e_gametype GameType = RALVEREL._e_gametype.nlh;
        public ushort SiNo = 100;
        public string Name = "";
        public long SB, BB, Ante;
        public int Hands, HandsWon, HandsVoluntary, HandsRaised;
        public int PlaySeconds;
        public long Winnings;
        public long EndTime;
    }

    public class InboxMessage
    {
        public int Seq;
        public string Title = "", Body = "";
        public long Time;
    }

    /// <summary>A club inbox message: its text is the client's inbox_title_N / inbox_msg_N with the params.</summary>
    public class ClubInboxMessage
    {
        public int ClubNo;
        public int StringCode;
        public List<string> Params = new List<string>();
        public long Time;
    }
    /// <summary>Club administration kept beside the clubs (LobbyServer.ClubAdmin).</summary>
    public class ClubAdminState
    {
        /// <summary>club_no to its books.</summary>
        public Dictionary<int, ClubBook> Books = new Dictionary<int, ClubBook>();
        public Dictionary<int, UnionConf> Unions = new Dictionary<int, UnionConf>();
        public int NextUnionNo = 501;
        public int NextTradeNo = 1;
        /// <summary>tour_no to its host settings.</summary>
        public Dictionary<int, HostConf> Hosts = new Dictionary<int, HostConf>();
        public List<LeaderboardConf> Leaderboards = new List<LeaderboardConf>();
        public int NextLeaderboardNo = 1;
    }

    public class ClubBook
    {
        /// <summary>The club's own chips (the vault the counter sends out from).</summary>
        public long Vault = 1000000;
        /// <summary>When the books were opened: the club's first administration (seconds since 1970).</summary>
        public long Created = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        public List<TradeRecord> Trades = new List<TradeRecord>();
        public List<ChipRequest> Requests = new List<ChipRequest>();
        public int NextRequestNo = 1;
        /// <summary>user_no to the agent type (_e_agent) of agents and super agents.</summary>
        public Dictionary<long, byte> Agents = new Dictionary<long, byte>();
        /// <summary>user_no to the user_no of the member's upline agent.</summary>
        public Dictionary<long, long> Uplines = new Dictionary<long, long>();
        /// <summary>Agent user_no to the agent's credit.</summary>
        public Dictionary<long, long> Credits = new Dictionary<long, long>();
        public int UnionNo;
        public List<ExportRecord> Exports = new List<ExportRecord>();
        /// <summary>The user_no of the club's managers.</summary>
        public HashSet<long> Managers = new HashSet<long>();
        /// <summary>user_no to the end of the member's chat ban (seconds since 1970; 0: for good).</summary>
        public Dictionary<long, long> ChatBlocks = new Dictionary<long, long>();
        /// <summary>user_no to the club menus (p1-p9) an admin has turned off for that manager or agent.</summary>
        public Dictionary<long, HashSet<string>> MenusOff = new Dictionary<long, HashSet<string>>();
    }

    public class TradeRecord
    {
        public long ManagerNo, MemberNo, Time, Amount;
        /// <summary>_e_trade: 1 send out, 2 claim back.</summary>
        public byte Type;
        public bool Agent;
        /// <summary>A union's credit trade: the member club (MemberNo is its master).</summary>
        public int ClubNo;
    }

    public class ChipRequest
    {
        public int Idx;
        public long UserNo, Time, Amount;
        public byte Type;
    }

    public class ExportRecord
    {
        public int Idx;
        public string Email = "";
        public long Time, From, To;
        /// <summary>Who asked for it, when it was last sent again (0: not yet), and the request as the client sent it (its period and choices).</summary>
        public long UserNo, LastSend;
        public RALVEREL.lcs_club.P_Club_Data_Export_REQ Req;
    }

    public class UnionConf
    {
        public int UnionNo;
        public string Name = "";
        public int OwnerClubNo;
        public List<int> Clubs = new List<int>();
        public List<int> Applicants = new List<int>();
        public HashSet<int> Suspended = new HashSet<int>();
        public HashSet<int> CreateTable = new HashSet<int>();
        public Dictionary<int, long> Credits = new Dictionary<int, long>();
        /// <summary>The credit sent out to and claimed back from the member clubs.</summary>
        public List<TradeRecord> Trades = new List<TradeRecord>();
        public long CreateTime;
        /// <summary>Created but not yet approved by the operator.</summary>
        public bool Pending;
    }

    public class HostConf
    {
        public bool AuthoBuyin, PinOfTop, AutoCreate;
        public bool Stopped;
    }

    public class LeaderboardConf
    {
        public int No;
        public int ClubNo;
        public bool Template;
        public string Name = "";
        public long Start, End;
        public List<int> Clubs = new List<int>();
        public bool Closed;
        /// <summary>A template's saved form, as the client sent it.</summary>
        public RALVEREL.lcs.P_Club_TLB_Template Templ;
        /// <summary>A leaderboard's form, as the client sent it.</summary>
        public RALVEREL.lcs.P_Club_TLB_Data Data;
    }

    public class CouponConf
    {
        /// <summary>What the coupon gives: reward type (_e_currency), text, amount, membership grade, and the balance
        /// (currency) the amount is added to (0: none).</summary>
        public List<(byte ty, string txt, int amount, byte grade, byte balance)> Rewards = new List<(byte, string, int, byte, byte)>();
        public DateTime ExpireUtc = DateTime.MaxValue;
        public bool Closed;
        public HashSet<long> UsedBy = new HashSet<long>();
    }
}
