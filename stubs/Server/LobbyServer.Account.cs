// Stand-in for the game's lobby server (LS): the account requests (e-mail binding, passwords, account deletion),
// the e-mail log-in of accounts whose e-mail is bound, the lock list, and the server notices sent after a log-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterAccount()
        {
            On(lcs_sys.Bind_Email_REQ, BindEmail);
            On(lcs_sys.Password_Change_REQ, PasswordChange);
            On(lcs_sys.Password_Set_REQ, PasswordSet);
            On(lcs_sys.Delete_Account_Check_REQ, DeleteAccountCheck);
            On(lcs_sys.Delete_Account_REQ, DeleteAccount);

            // log-in: deleted accounts and e-mails bound without a password are refused first; after a
            // log-in the server's notices follow
            Action<LobbySession, PacketObject> login = _handlers[lcs_sys.CONN_Login_REQ];
            On(lcs_sys.CONN_Login_REQ, (s, po) =>
            {
                if (RefuseLogin(s, po)) return;
                login(s, po);
                if (s.Account == null) return;
                SendBindEmailNoti(s, po);
                SendPushesLater(s);
            });
        }

        /// <summary>A guest or SNS account with no e-mail bound is asked to bind one (the e-mail binding popup at each log-in).</summary>
        private void SendBindEmailNoti(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_CONN_Login_REQ();
            Account a = s_.Account;
            if (!req.read(po_) || req.login_ty == _e_login.relogin || a.AccType == (byte)_e_account.email || !string.IsNullOrEmpty(a.Email)) return;
            s_.Link.Send(new lcs_msg.P_User_Config_List_INFO
            {
                datas = new List<lcs_base.P_User_Config> { new lcs_base.P_User_Config { conf_ty = _e_user_config.email_bind_recommend_popup, value = "1" } },
            });
        }

        #region log-in
        /// <summary>The account whose bound e-mail (with a password set) is this e-mail log-in's id; null if none.</summary>
        private Account BoundEmailAccount(lcs_sys.P_CONN_Login_REQ req_)
        {
            if (req_.login_acc_ty != _e_account.email) return null;
            Account a = _state.FindByEmail(req_.login_id);
            return a != null && a.AccType != (byte)_e_account.email && !string.IsNullOrEmpty(a.EmailPwHash) ? a : null;
        }

        /// <summary>The password a log-in is checked against: a bound e-mail's own for an e-mail log-in of another account type.</summary>
        private static string LoginPw(Account a_, lcs_sys.P_CONN_Login_REQ req_)
        {
            return req_.login_acc_ty == _e_account.email && a_.AccType != (byte)_e_account.email ? a_.EmailPwHash : a_.PwHash;
        }

        /// <summary>Answers a log-in that must fail before the common path: a deleted account, or an e-mail bound to an SNS account without a password.</summary>
        private bool RefuseLogin(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_CONN_Login_REQ();
            if (!req.read(po_) || req.login_ty == _e_login.relogin) return false;
            string id = req.login_acc_ty == _e_account.guest ? req.device_id : req.login_id;
            var res = new lcs_sys.P_CONN_Login_RES
            {
                login_ty = req.login_ty,
                login_acc_ty = req.login_acc_ty,
                lang = req.lang,
                ud = new lcs_base.P_User_Data(),
                balances = new List<lcs._s_balance>(),
            };
            if (_state.DeletedLogins.Contains(new KeyValuePair<byte, string>((byte)req.login_acc_ty, (id ?? "").ToLowerInvariant())))
            {
                res.err_cd = _e_err_t.me_delete_account_try_login;
            }
            else if (_state.FindByLogin((byte)req.login_acc_ty, id)?.Blocked == true || BoundEmailAccount(req)?.Blocked == true)
            {
                res.err_cd = _e_err_t.blacklist;
            }
            else if (req.login_acc_ty == _e_account.email && _state.FindByLogin((byte)_e_account.email, req.login_id) == null)
            {
                Account a = _state.FindByEmail(req.login_id);
                if (a == null || a.AccType == (byte)_e_account.email || a.AccType == (byte)_e_account.guest || !string.IsNullOrEmpty(a.EmailPwHash))
                    return false;
                // the e-mail came with an SNS account: log in with that account first, then set a password
                res.err_cd = _e_err_t.link_email_to_sns;
                res.err_link_acc_ty = (_e_account)a.AccType;
                res.login_id_relay = a.Email;
            }
            else return false;
            Console.WriteLine("[ls] log-in of " + id + " refused: " + res.err_cd);
            s_.Link.Send(res, req.request_uid);
            return true;
        }

        /// <summary>The tables the account still sits at (the lock list of CONN_Login_Lock_INFO).</summary>
        private List<lcs.P_CONN_LockList> LockList(Account a_)
        {
            var list = new List<lcs.P_CONN_LockList>();
            if (a_ == null) return list;
            foreach (TableConf t in _state.Tables.Values)
            {
                var seats = _state.SeatsOf(t.TableNo);
                if (!seats.Any(x => x.user_no == a_.UserNo)) continue;
                Club c;
                _state.Clubs.TryGetValue(t.ClubNo, out c);
                list.Add(new lcs.P_CONN_LockList
                {
                    gs_no = 1,
                    tour_no = t.TourNo,
                    table_no = t.TableNo,
                    club_no = t.ClubNo,
                    club_id = ClubIdOf(t.ClubNo),
                    club_name = c?.Name ?? "",
                    club_img = "",
                    club_image_prve = "",
                    si_no = (_e_si_no)t.SiNo,
                    table_name = t.Name,
                    max_seat = (sbyte)t.MaxSeat,
                    cur_user_cnt = seats.Count,
                    sb = t.SB,
                    bb = t.BB,
                    ante = (int)t.Ante,
                });
            }
            return list;
        }
        #endregion

        #region e-mail and password
        private void BindEmail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Bind_Email_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Bind_Email_RES { email = req.email ?? "", login_pw = req.login_pw ?? "", client_key = req.client_key ?? "" };
            PendingEmail p;
            Account a = s_.Account;
            if (a == null) res.err_cd = _e_err_t.not_login;
            else if (string.IsNullOrWhiteSpace(req.email) || string.IsNullOrEmpty(req.login_pw)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (_state.FindByEmail(req.email) != null) res.err_cd = _e_err_t.register_join_id;
            else if (!_state.Emails.TryGetValue(req.email, out p) || p.Purpose != "bind" || p.UserNo != a.UserNo || p.Key != req.client_key || !p.Verified)
                res.err_cd = _e_err_t.common_invalid_parameter;
            else
            {
                a.Email = req.email;
                a.EmailPwHash = req.login_pw;
                _state.Emails.Remove(req.email);
                res.err_cd = _e_err_t.no_error;
                Console.WriteLine("[ls] " + a.UserNo + " bound " + a.Email);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void PasswordChange(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Password_Change_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Password_Change_RES();
            Account a = s_.Account;
            bool email_account = a != null && a.AccType == (byte)_e_account.email;
            if (a == null) res.err_cd = _e_err_t.not_login;
            else if (string.IsNullOrEmpty(req.new_pw)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (!email_account && string.IsNullOrEmpty(a.EmailPwHash)) res.err_cd = _e_err_t.enter_email;
            else if ((email_account ? a.PwHash : a.EmailPwHash) != req.prev_pw) res.err_cd = _e_err_t.invalid_login_id;
            else
            {
                if (email_account) a.PwHash = req.new_pw;
                else a.EmailPwHash = req.new_pw;
                res.err_cd = _e_err_t.no_error;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The password of an e-mail that came with the SNS account the user just logged in with (after link_email_to_sns).</summary>
        private void PasswordSet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Password_Set_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Password_Set_RES { email_relay = req.email_relay ?? "" };
            Account a = s_.Account;
            if (a == null) res.err_cd = _e_err_t.not_login;
            else if (string.IsNullOrEmpty(req.link_login_pw)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (a.AccType == (byte)_e_account.email || !string.Equals(a.Email, req.email_relay, StringComparison.OrdinalIgnoreCase))
                res.err_cd = _e_err_t.enter_email;
            else
            {
                a.EmailPwHash = req.link_login_pw;
                res.err_cd = _e_err_t.no_error;
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region account deletion
        private void DeleteAccountCheck(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Delete_Account_Check_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Delete_Account_Check_RES { login_pw = req.login_pw ?? "" };
            Account a = s_.Account;
            if (a == null) res.err_cd = _e_err_t.not_login;
            // an e-mail account confirms with its password; guest and SNS accounts send none
            else if (a.AccType == (byte)_e_account.email && a.PwHash != req.login_pw) res.err_cd = _e_err_t.invalid_login_id;
            else res.err_cd = _e_err_t.no_error;
            s_.Link.Send(res, req.request_uid);
        }

        private void DeleteAccount(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Delete_Account_REQ();
            if (!Read(req, po_)) return;
            Account a = s_.Account;
            if (a == null)
            {
                s_.Link.Send(new lcs_sys.P_Delete_Account_RES { err_cd = _e_err_t.not_login }, req.request_uid);
                return;
            }
            _state.DeletedLogins.Add(new KeyValuePair<byte, string>(a.AccType, a.LoginId.ToLowerInvariant()));
            if (!string.IsNullOrEmpty(a.Email) && a.AccType != (byte)_e_account.email)
                _state.DeletedLogins.Add(new KeyValuePair<byte, string>((byte)_e_account.email, a.Email.ToLowerInvariant()));
            foreach (Club c in _state.Clubs.Values) c.Members.Remove(a.UserNo);
            _state.Accounts.Remove(a.UserNo);
            a.SessionKey = a.OtpSessionKey = a.AutoLoginPw = "";
            s_.Account = null;
            Console.WriteLine("[ls] account " + a.UserNo + " (" + a.LoginId + ") deleted");
            s_.Link.Send(new lcs_sys.P_Delete_Account_RES { err_cd = _e_err_t.no_error }, req.request_uid);
        }
        #endregion

        #region server notices (--push KIND[:TEXT])
        private const int PushDelayMs = 2000;

        /// <summary>Sends the configured notices, each once, PushDelayMs apart, to this logged-in session.</summary>
        private void SendPushesLater(LobbySession s_)
        {
            if (_state.Config.Pushes.Count == 0) return;
            Task.Run(async () =>
            {
                while (true)
                {
                    await Task.Delay(PushDelayMs);
                    lock (_state)
                    {
                        if (_state.Config.Pushes.Count == 0 || !s_.Link.IsOpen || s_.Account == null) return;
                        string push = _state.Config.Pushes[0];
                        _state.Config.Pushes.RemoveAt(0);
                        Push(s_, push);
                    }
                }
            });
        }

        /// <summary>
        /// One notice: notice:TEXT, wide:TEXT, wide-cancel, maintenance-reserve, maintenance-start[:TEXT], block,
        /// reload-config, force-update:VERSION, bundle-update:VERSION, system-notice:TITLE|TEXT (shown through conf p=5), inbox:TITLE|TEXT (a system inbox message),
        /// drop (the lobby link is cut), down:SECONDS (the lobby server is down that long), trial (a membership trial offer), loyalty:TICKETS (a membership loyalty bonus) or
        /// nft:WALLET (the NFT web page linked that wallet), braintree (the card-payment notice) or gift-membership:SECONDS
        /// (an operator's standard membership gift that ends in that many seconds).
        /// </summary>
        private void Push(LobbySession s_, string push_)
        {
            int colon = push_.IndexOf(':');
            string kind = colon < 0 ? push_ : push_.Substring(0, colon);
            string text = colon < 0 ? "" : push_.Substring(colon + 1);
            ServerConfig c = _state.Config;
            Console.WriteLine("[ls] push " + push_ + " to " + s_.Account.UserNo);
            switch (kind)
            {
                case "notice":
                    s_.Link.Send(new lcs_sys.P_Notice_Msg_INFO { msg = text });
                    break;
                case "wide":
                    _wideMsgNo++;
                    s_.Link.Send(new lcs_msg.P_SYS_WIDE_MSG_INFO { msg_no = _wideMsgNo, repeat_cnt = 1, msg = text });
                    break;
                case "wide-cancel":
                    s_.Link.Send(new lcs_msg.P_SYS_WIDE_MSG_CANCEL_INFO { msg_no = _wideMsgNo });
                    break;
                case "maintenance-reserve":
                    // a window ahead: creating games and registering for tournaments are refused until it
                    c.MaintenanceStartUtc = DateTime.UtcNow.AddMinutes(30);
                    c.MaintenanceEndUtc = DateTime.UtcNow.AddMinutes(90);
                    var reserve = new lcs_sys.P_Maintenance_Reserve_INFO { create_game_fail = true, mtt_register_fail = true };
                    reserve.maintenance_data.start_time = new DateTimeOffset(c.MaintenanceStartUtc).ToUnixTimeSeconds();
                    reserve.maintenance_data.end_time = new DateTimeOffset(c.MaintenanceEndUtc).ToUnixTimeSeconds();
                    s_.Link.Send(reserve);
                    break;
                case "maintenance-start":
                    // the window begins now; the client reads it from conf p=14
                    c.Maintenance = true;
                    c.MaintenanceStartUtc = DateTime.UtcNow.AddSeconds(-1);
                    c.MaintenanceEndUtc = DateTime.UtcNow.AddHours(1);
                    if (!string.IsNullOrEmpty(text)) c.MaintenanceMsg = text;
                    s_.Link.Send(new lcs_sys.P_Maintenance_Start_INFO());
                    break;
                case "block":
                    s_.Account.Blocked = true;
                    s_.Link.Send(new lcs_sys.P_SYS_Block_INFO());
                    break;
                case "reload-config":
                    s_.Link.Send(new lcs_sys.P_Reload_API_Config_INFO { is_only_ls_info = false });
                    break;
                case "force-update":
                    c.ForceVersion = text;
                    s_.Link.Send(new lcs_msg.P_Force_Update_App_Version_Change_INFO { app_version = text });
                    break;
                case "bundle-update":
                    s_.Link.Send(new lcs_sys.P_Bundle_Update_INFO { bundle_ver = int.TryParse(text, out int v) ? v : 0 });
                    break;
                case "system-notice":
                    {
                        // the notice is kept for conf p=5; the client is told its number
                        int no = _state.SystemNotices.Count + 1;
                        int bar = text.IndexOf('|');
                        _state.SystemNotices[no] = new KeyValuePair<string, string>(bar < 0 ? text : text.Substring(0, bar), bar < 0 ? "" : text.Substring(bar + 1));
                        s_.Link.Send(new lcs_msg.P_User_Config_List_INFO
                        {
                            datas = new List<lcs_base.P_User_Config> { new lcs_base.P_User_Config { conf_ty = _e_user_config.system_notice_popup, value = no.ToString() } },
                        });
                        break;
                    }
                case "inbox":
                    // a system message in every inbox (TITLE|TEXT); the logged-in are told (Notification_INFO)
                    PostSystemInbox(text.Split('|')[0], text.Substring(text.IndexOf('|') + 1));
                    break;
                case "drop":
                    s_.Link.Close();
                    break;
                case "down":
                    // the lobby server goes down for that many seconds: every link is cut and no link is kept till then
                    _downUntil = DateTime.UtcNow.AddSeconds(int.Parse(text));
                    foreach (LobbySession o in _sessions.ToList()) o.Link.Close();
                    break;
                case "trial":
                    // a week's membership trial offer; its button leads to the membership shop
                    s_.Link.Send(new lcs_msg.P_Subscription_Trial_Event_Popup_INFO
                    {
                        popup_id = 1,
                        start_dt = Now(),
                        end_dt = Now() + 7 * 86400,
                        banner_ty = _e_banner.shop,
                    });
                    break;
                case "nft":
                    // the web page (ExternalWebUrl/nft) linked this wallet to the account
                    ConnectWallet(s_.Account, text);
                    s_.Link.Send(new lcs_sys.P_Profile_Avatar_Nft_Connect_INFO { wallet_address = text });
                    break;
                case "loyalty":
                    // the tickets a membership's loyalty bonus gave
                    s_.Link.Send(new lcs_msg.P_User_Config_List_INFO
                    {
                        datas = new List<lcs_base.P_User_Config> { new lcs_base.P_User_Config { conf_ty = _e_user_config.sbsc_royalty_bonus_popup, value = int.TryParse(text, out int n) ? n.ToString() : "1" } },
                    });
                    break;
                case "braintree":
                case "gift-membership":
                    PushShop(s_, kind, text);
                    break;
                default:
                    Console.WriteLine("[ls] unknown push " + kind);
                    break;
            }
        }

        private int _wideMsgNo;
        #endregion
    }
}
