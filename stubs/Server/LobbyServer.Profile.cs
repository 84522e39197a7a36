// Stand-in for the game's lobby server: the profile, settings, career, inbox and notification requests.
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        /// <summary>Jewels a nickname change costs once the free one is used.</summary>
        public const int NicknameChangeCost = 100;

        partial void RegisterProfile()
        {
            On(lcs_sys.Profile_Change_Before_REQ, ProfileChangeBefore);
            On(lcs_sys.Profile_Avatar_Nick_Edit_REQ, ProfileAvatarNickEdit);
            On(lcs_sys.Profile_Nickname_Change_Before_REQ, ProfileNicknameChangeBefore);
            On(lcs_sys.Profile_Nickname_Change_REQ, ProfileNicknameChange);
            On(lcs_sys.Profile_Avatar_Change_REQ, ProfileAvatarChange);
            On(lcs_sys.Profile_Avatar_Nft_Search_REQ, ProfileNftSearch);
            On(lcs_sys.Profile_Avatar_Nft_Connect_REQ, ProfileNftConnect);
            On(lcs_sys.Profile_Avatar_Nft_Disconnect_REQ, ProfileNftDisconnect);
            On(lcs_sys.Profile_KYC_Get_REQ, ProfileKycGet);
            On(lcs_sys.Profile_KYC_Reject_Info_REQ, ProfileKycRejectInfo);
            On(lcs_sys.Profile_Load_Labels_REQ, ProfileLoadLabels);
            On(lcs_sys.Profile_Save_Labels_REQ, ProfileSaveLabels);
            On(lcs_sys.Profile_Player_Label_REQ, ProfilePlayerLabel);
            On(lcs_sys.Profile_Game_Player_Label_Edit_REQ, ProfileGamePlayerLabelEdit);
            On(lcs_sys.Profile_Game_Player_Note_Edit_REQ, ProfileGamePlayerNoteEdit);
            On(lcs_sys.Career_Main_REQ, CareerMain);
            On(lcs_sys.Career_Game_History_REQ, CareerGameHistory);
            On(lcs_sys.Career_Select_Box_Club_REQ, CareerSelectBoxClub);
            On(lcs_sys.Setting_Get_REQ, SettingGet);
            On(lcs_sys.Setting_Change_REQ, SettingChange);
            On(lcs_msg.User_Config_Set_REQ, UserConfigSet);
            On(lcs_sys.Inbox_System_List_REQ, InboxSystemList);
            On(lcs_sys.Inbox_System_Detail_REQ, InboxSystemDetail);
            On(lcs_sys.Inbox_Club_List_REQ, InboxClubList);
            On(lcs_sys.Notification_REQ, ProfileNotification);
            if (_state.SystemInbox.Count == 0)
            {
                PostSystemInbox("Welcome to the stand-in lobby", "Your account is ready. Join a table from the club list.");
                PostSystemInbox("Server notice", "The stand-in server keeps its state in memory until it stops.");
            }
        }

        private static _e_err_t LoginErr(LobbySession s_) => s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error;

        #region edit profile
        private void ProfileChangeBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Change_Before_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Change_Before_RES { err_cd = LoginErr(s_), nft_wallet_address = "", email = "", sns_account_list = new List<lcs.P_SNS_Account>() };
            Account a = s_.Account;
            if (a != null)
            {
                res.kyc_state = (_e_kyc_state)a.Profile.KycState;
                res.update_dt = a.Profile.NextChangeTime;
                res.free_of_nickname_chage = !a.Profile.NicknameChanged;
                res.nft_wallet_address = a.Profile.NftWallet;
                res.email = a.Email;
                if (a.AccType != (byte)_e_account.email && a.AccType != (byte)_e_account.guest)
                    res.sns_account_list.Add(new lcs.P_SNS_Account { acc_ty = (_e_account)a.AccType, email = a.LoginId });
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Saves the avatar and the state (subdivision) picked in the edit popup.</summary>
        private void ProfileAvatarNickEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Avatar_Nick_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Avatar_Nick_Edit_RES { err_cd = LoginErr(s_), new_user_img = req.new_user_img ?? "", user_img_prev = "", subdivision = req.subdivision ?? "" };
            Account a = s_.Account;
            if (a != null && !NoteReferral(a, req.refer_friend_referer_uid)) res.err_cd = _e_err_t.account_not_in_db;
            else if (a != null)
            {
                res.is_avatar_change = !string.IsNullOrEmpty(req.new_user_img) && req.new_user_img != a.Img;
                res.is_subdivision_change = req.subdivision != null && req.subdivision != a.Subdivision;
                if (res.is_avatar_change) a.Img = req.new_user_img;
                if (res.is_subdivision_change) a.Subdivision = req.subdivision;
                res.new_user_img = a.Img;
                res.user_img_prev = a.Img;
                res.subdivision = a.Subdivision;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ProfileNicknameChangeBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Nickname_Change_Before_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Nickname_Change_Before_RES { err_cd = LoginErr(s_) };
            if (s_.Account != null)
            {
                res.jewel_cnt = ProfileJewels(s_.Account);
                res.cost_jewel = s_.Account.Profile.NicknameChanged ? NicknameChangeCost : 0;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private static long ProfileJewels(Account a_) => a_.Balances.TryGetValue((byte)_e_currency.jewel, out long v) ? v : 0;

        private void ProfileNicknameChange(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Nickname_Change_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Nickname_Change_RES { err_cd = LoginErr(s_), new_nickname = req.new_nickname ?? "" };
            Account a = s_.Account;
            string nick = req.new_nickname ?? "";
            int cost = a != null && a.Profile.NicknameChanged ? NicknameChangeCost : 0;
            if (a == null) { }
            else if (nick.Length < 4 || nick.Length > 12) res.err_cd = _e_err_t.invalid_nickname_length;
            else if (nick.Any(char.IsWhiteSpace)) res.err_cd = _e_err_t.invalid_nickname_space_char;
            else if (!nick.All(char.IsLetterOrDigit)) res.err_cd = _e_err_t.invalid_nickname_special_char;
            else if (_state.Accounts.Values.Any(o => o != a && string.Equals(o.Nickname, nick, StringComparison.OrdinalIgnoreCase))) res.err_cd = _e_err_t.register_nickname_overlap;
            else if (ProfileJewels(a) < cost) res.err_cd = _e_err_t.out_of_jewel;
            else
            {
                if (cost > 0) a.Balances[(byte)_e_currency.jewel] = ProfileJewels(a) - cost;
                a.Nickname = nick;
                a.Profile.NicknameChanged = true;
            }
            s_.Link.Send(res, req.request_uid);
            if (a != null && res.err_cd == _e_err_t.no_error && cost > 0)
                s_.Link.Send(new lcs_sys.P_Balance_Update_Event_INFO { updateCurrencyList = new List<_e_currency> { _e_currency.jewel }, club_no = 0 });
        }

        private void ProfileAvatarChange(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Avatar_Change_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Avatar_Change_RES { err_cd = LoginErr(s_), new_user_img = req.new_user_img ?? "", user_img_prev = "" };
            Account a = s_.Account;
            bool nft = !string.IsNullOrEmpty(req.nft_contract_address);
            if (a == null) { }
            else if (string.IsNullOrEmpty(req.new_user_img)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (nft && !a.Profile.Nfts.Any(n => n.Contract == req.nft_contract_address && n.TokenId == req.nft_token_id))
                res.err_cd = _e_err_t.common_no_found;
            else
            {
                a.Img = req.new_user_img;
                a.Profile.NftAvatarImg = nft ? a.Img : "";
                a.Profile.NftAvatar = a.Profile.Nfts.FirstOrDefault(n => nft && n.Contract == req.nft_contract_address && n.TokenId == req.nft_token_id);
                res.new_user_img = a.Img;
                res.user_img_prev = a.Img;
            }
            s_.Link.Send(res, req.request_uid);
            if (a != null && res.err_cd == _e_err_t.no_error)
            {
                // the account's other lobby links see the new avatar
                foreach (LobbySession other in _sessions.Where(o => o != s_ && o.Account == a))
                    other.Link.Send(new lcs_sys.P_Profile_Avatar_Change_INFO { new_user_img = a.Img, user_img_prev = a.Img });
            }
        }
        #endregion

        #region NFT avatar and wallet
        /// <summary>Looks up one NFT of a wallet; the stand-in's chain holds what a wallet connected with.</summary>
        private void ProfileNftSearch(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Avatar_Nft_Search_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Avatar_Nft_Search_RES
            {
                err_cd = LoginErr(s_),
                wallet_address = req.wallet_address ?? "",
                contract_address = req.contract_address ?? "",
                token_id = req.token_id ?? "",
                img_url = "",
            };
            if (s_.Account != null)
            {
                NftItem n = _state.Accounts.Values.SelectMany(x => x.Profile.Nfts)
                    .FirstOrDefault(x => x.Contract == req.contract_address && x.TokenId == req.token_id && (string.IsNullOrEmpty(req.wallet_address) || x.Wallet == req.wallet_address));
                if (n == null) res.err_cd = _e_err_t.common_no_found;
                else res.img_url = n.ImgUrl;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ProfileNftConnect(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Avatar_Nft_Connect_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Avatar_Nft_Connect_RES { err_cd = LoginErr(s_), wallet_address = req.wallet_address ?? "" };
            Account a = s_.Account;
            if (a != null && string.IsNullOrWhiteSpace(req.wallet_address)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (a != null) ConnectWallet(a, req.wallet_address);
            s_.Link.Send(res, req.request_uid);
            if (a != null && res.err_cd == _e_err_t.no_error)
                s_.Link.Send(new lcs_sys.P_Profile_Avatar_Nft_Connect_INFO { wallet_address = a.Profile.NftWallet });
        }

        /// <summary>Links a wallet to the account; a wallet new to the stand-in holds two NFTs.</summary>
        public void ConnectWallet(Account a_, string wallet_)
        {
            a_.Profile.NftWallet = wallet_;
            if (a_.Profile.Nfts.Any(n => n.Wallet == wallet_)) return;
            for (int i = 1; i <= 2; ++i)
                a_.Profile.Nfts.Add(new NftItem
                {
                    Wallet = wallet_,
                    Contract = "0x" + ServerState.Sha256(System.Text.Encoding.UTF8.GetBytes(wallet_)).Substring(0, 40),
                    TokenId = i.ToString(),
                    Name = "Stand-in NFT #" + i,
                    ImgUrl = _state.Config.BaseUrl + "/nft/" + wallet_ + "/" + i + ".png",
                });
        }

        private void ProfileNftDisconnect(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Avatar_Nft_Disconnect_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Avatar_Nft_Disconnect_RES { err_cd = LoginErr(s_), user_img = "", user_img_prev = "" };
            Account a = s_.Account;
            if (a != null && string.IsNullOrEmpty(a.Profile.NftWallet)) res.err_cd = _e_err_t.common_no_found;
            else if (a != null)
            {
                // an NFT avatar goes back to the first plain avatar
                if (a.Img == a.Profile.NftAvatarImg) a.Img = "";
                a.Profile.NftAvatarImg = "";
                a.Profile.NftAvatar = null;
                a.Profile.Nfts.RemoveAll(n => n.Wallet == a.Profile.NftWallet);
                a.Profile.NftWallet = "";
                res.user_img = a.Img;
                res.user_img_prev = a.Img;
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region KYC
        private void ProfileKycGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_KYC_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_KYC_Get_RES { err_cd = LoginErr(s_), real_name = "", country_code = "", address_1 = "", address_2 = "", birthday = "" };
            if (s_.Account != null)
            {
                ProfileData p = s_.Account.Profile;
                res.real_name = p.KycName;
                res.country_code = string.IsNullOrEmpty(p.KycCountry) ? s_.Account.Country : p.KycCountry;
                res.address_1 = p.KycAddress1;
                res.address_2 = p.KycAddress2;
                res.birthday = p.KycBirthday;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ProfileKycRejectInfo(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_KYC_Reject_Info_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_KYC_Reject_Info_RES { err_cd = LoginErr(s_), reject_reason = "", reject_items = new List<string>() };
            if (s_.Account != null)
            {
                if (s_.Account.Profile.KycState != (byte)_e_kyc_state.reject) res.err_cd = _e_err_t.common_no_data;
                res.reject_reason = s_.Account.Profile.KycRejectReason;
                res.reject_items.AddRange(s_.Account.Profile.KycRejectItems);
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region player labels and notes
        private static List<lcs.P_Profile_Label> Labels(Account a_)
        {
            return a_.Profile.Labels.OrderBy(kv => kv.Key).Select(kv => new lcs.P_Profile_Label { label_num = kv.Key, label_name = kv.Value }).ToList();
        }

        private void ProfileLoadLabels(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Load_Labels_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_sys.P_Profile_Load_Labels_RES
            {
                err_cd = LoginErr(s_),
                data_list = s_.Account == null ? new List<lcs.P_Profile_Label>() : Labels(s_.Account),
            }, req.request_uid);
        }

        private void ProfileSaveLabels(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Save_Labels_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Save_Labels_RES { err_cd = LoginErr(s_), gc_key_relay = req.gc_key_relay, lists = new List<lcs.P_Profile_Label>() };
            Account a = s_.Account;
            if (a != null && (req.data_list ?? new List<lcs.P_Profile_Label>()).Any(l => (l.label_name ?? "").Length > 20))
                res.err_cd = _e_err_t.common_invalid_parameter;
            else if (a != null)
            {
                foreach (lcs.P_Profile_Label l in req.data_list ?? new List<lcs.P_Profile_Label>())
                    a.Profile.Labels[l.label_num] = l.label_name ?? "";
                res.lists = Labels(a);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ProfilePlayerLabel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Player_Label_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Player_Label_RES { err_cd = LoginErr(s_), gc_key = req.gc_key, data_list = new List<lcs.P_Profile_Player_Label>() };
            if (s_.Account != null)
            {
                foreach (long u in req.user_list ?? new List<long>())
                {
                    PlayerMark m;
                    if (s_.Account.Profile.Marks.TryGetValue(u, out m))
                        res.data_list.Add(new lcs.P_Profile_Player_Label { user_no = u, label_num = m.Label, is_exist_note = !string.IsNullOrEmpty(m.Note) });
                }
            }
            s_.Link.Send(res, req.request_uid);
        }

        private PlayerMark Mark(Account a_, long user_no_)
        {
            PlayerMark m;
            if (!a_.Profile.Marks.TryGetValue(user_no_, out m)) a_.Profile.Marks[user_no_] = m = new PlayerMark();
            return m;
        }

        private void ProfileGamePlayerLabelEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Game_Player_Label_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Game_Player_Label_Edit_RES { err_cd = LoginErr(s_), gc_key = req.gc_key, opponent_user_no = req.opponent_user_no, label_num = req.label_num };
            if (s_.Account != null && !_state.Accounts.ContainsKey(req.opponent_user_no)) res.err_cd = _e_err_t.common_no_found;
            else if (s_.Account != null) Mark(s_.Account, req.opponent_user_no).Label = req.label_num;
            s_.Link.Send(res, req.request_uid);
        }

        private void ProfileGamePlayerNoteEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Profile_Game_Player_Note_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Profile_Game_Player_Note_Edit_RES { err_cd = LoginErr(s_), gc_key_relay = req.gc_key_relay, opponent_user_no = req.opponent_user_no };
            if (s_.Account != null && !_state.Accounts.ContainsKey(req.opponent_user_no)) res.err_cd = _e_err_t.common_no_found;
            else if (s_.Account != null)
            {
                Mark(s_.Account, req.opponent_user_no).Note = req.note ?? "";
                res.exist_note_yn = !string.IsNullOrEmpty(req.note);
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region career
        private IEnumerable<CareerGame> CareerOf(Account a_, int club_no_, _e_gametype ty_)
        {
            return a_.Profile.Career.Where(g => (club_no_ == 0 || g.ClubNo == club_no_) && (ty_ == _e_gametype.all || g.GameType == ty_));
        }

        private static ushort Per(int part_, int whole_) => whole_ <= 0 ? (ushort)0 : (ushort)(part_ * 10000 / whole_);

        private void CareerMain(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Career_Main_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Career_Main_RES { err_cd = LoginErr(s_), search_club_no = req.search_club_no, game_ty = req.game_ty };
            if (s_.Account != null)
            {
                List<CareerGame> games = CareerOf(s_.Account, req.search_club_no, req.game_ty).ToList();
                int hands = games.Sum(g => g.Hands);
                res.total_game_cnt = games.Count;
                res.total_hand_cnt = hands;
                res.win_per = Per(games.Sum(g => g.HandsWon), hands);
                res.vpip_per = Per(games.Sum(g => g.HandsVoluntary), hands);
                res.per_per = Per(games.Sum(g => g.HandsRaised), hands);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void CareerGameHistory(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Career_Game_History_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Career_Game_History_RES
            {
                err_cd = LoginErr(s_),
                search_club_no = req.search_club_no,
                game_ty = req.game_ty,
                s_idx = req.s_idx,
                page_size = req.page_size,
                time_zone_minute = 0,
                datas = new List<lcs.P_Career_Game>(),
            };
            if (s_.Account != null)
            {
                List<CareerGame> games = CareerOf(s_.Account, req.search_club_no, req.game_ty).OrderByDescending(g => g.EndTime).ToList();
                res.total_cnt = games.Count;
                int prev_club = -1;
                foreach (CareerGame g in games.Skip(Math.Max(0, req.s_idx)).Take(req.page_size > 0 ? req.page_size : games.Count))
                {
                    res.datas.Add(new lcs.P_Career_Game
                    {
                        club_no = g.ClubNo,
                        club_name = _state.Clubs.TryGetValue(g.ClubNo, out Club c) ? c.Name : "",
                        si_no = (_e_si_no)g.SiNo,
                        game_name = g.Name,
                        sb = (int)g.SB,
                        bb = (int)g.BB,
                        ante = (int)g.Ante,
                        hand_cnt = g.Hands,
                        play_time = g.PlaySeconds,
                        winnings = g.Winnings,
                        game_end_time = g.EndTime,
                        is_first_of_club = g.ClubNo != prev_club,
                    });
                    prev_club = g.ClubNo;
                }
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void CareerSelectBoxClub(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Career_Select_Box_Club_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_sys.P_Career_Select_Box_Club_RES
            {
                err_cd = LoginErr(s_),
                datas = MyClubs(s_.Account).Select(c => new lcs.P_Select_Box_Club { club_no = c.ClubNo, club_name = c.Name }).ToList(),
            }, req.request_uid);
        }
        #endregion

        #region settings
        private void SettingGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Setting_Get_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_sys.P_Setting_Get_RES
            {
                err_cd = LoginErr(s_),
                setting_json = s_.Account == null ? "{}" : SettingJson(s_.Account),
            }, req.request_uid);
        }

        private static string SettingJson(Account a_)
        {
            var o = Newtonsoft.Json.Linq.JObject.Parse(string.IsNullOrEmpty(a_.Profile.SettingJson) ? "{}" : a_.Profile.SettingJson);
            o["language"] = (int)a_.Lang;
            return o.ToString(Newtonsoft.Json.Formatting.None);
        }

        private void SettingChange(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Setting_Change_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Setting_Change_RES { err_cd = LoginErr(s_), new_lang = req.new_lang, setting_json = req.setting_json ?? "", relay_gc_key = req.relay_gc_key };
            Account a = s_.Account;
            Newtonsoft.Json.Linq.JObject o = null;
            try { o = Newtonsoft.Json.Linq.JObject.Parse(string.IsNullOrEmpty(req.setting_json) ? "{}" : req.setting_json); }
            catch (Newtonsoft.Json.JsonReaderException) { }
            if (a != null && (o == null || !Enum.IsDefined(typeof(_e_language), req.new_lang))) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (a != null)
            {
                var saved = Newtonsoft.Json.Linq.JObject.Parse(string.IsNullOrEmpty(a.Profile.SettingJson) ? "{}" : a.Profile.SettingJson);
                saved.Merge(o);
                a.Profile.SettingJson = saved.ToString(Newtonsoft.Json.Formatting.None);
                a.Lang = (byte)req.new_lang;
                res.setting_json = SettingJson(a);
                Console.WriteLine("[ls] " + a.UserNo + " settings " + res.setting_json);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void UserConfigSet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_User_Config_Set_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_msg.P_User_Config_Set_RES { err_cd = LoginErr(s_), user_conf = req.user_conf ?? new lcs_base.P_User_Config { value = "" } };
            Account a = s_.Account;
            if (a != null && (req.user_conf == null || req.user_conf.conf_ty == _e_user_config.none)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (a != null)
            {
                a.Profile.UserConfigs[(ushort)req.user_conf.conf_ty] = req.user_conf.value ?? "";
                Console.WriteLine("[ls] " + a.UserNo + " user config " + req.user_conf.conf_ty + " = " + req.user_conf.value);
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region inbox and notification badges
        private void InboxSystemList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Inbox_System_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Inbox_System_List_RES { err_cd = LoginErr(s_), club_no = 0, datas = new List<lcs.P_Inbox_Sys_Info>() };
            if (s_.Account != null)
            {
                foreach (InboxMessage m in _state.SystemInbox.OrderByDescending(m => m.Time))
                    res.datas.Add(new lcs.P_Inbox_Sys_Info { inbox_seq = m.Seq, title = m.Title, time = m.Time });
                s_.Account.Profile.InboxSysSeen = _state.SystemInbox.Count == 0 ? 0 : _state.SystemInbox.Max(m => m.Seq);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void InboxSystemDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Inbox_System_Detail_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Inbox_System_Detail_RES { err_cd = LoginErr(s_), inbox_seq = req.inbox_seq, title = "", body = "" };
            InboxMessage m = _state.SystemInbox.FirstOrDefault(x => x.Seq == req.inbox_seq);
            if (s_.Account != null && m == null) res.err_cd = _e_err_t.common_no_found;
            else if (s_.Account != null)
            {
                res.time = m.Time;
                res.title = m.Title;
                res.body = m.Body;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void InboxClubList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Inbox_Club_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Inbox_Club_List_RES { err_cd = LoginErr(s_), club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, datas = new List<lcs.P_Inbox_Club_info>() };
            Account a = s_.Account;
            if (a != null)
            {
                List<ClubInboxMessage> list = a.Profile.ClubInbox.Where(m => req.club_no == 0 || m.ClubNo == req.club_no).OrderByDescending(m => m.Time).ToList();
                res.total_cnt = list.Count;
                foreach (ClubInboxMessage m in list.Skip(Math.Max(0, req.s_idx)).Take(req.page_size > 0 ? req.page_size : list.Count))
                {
                    string club_name = _state.Clubs.TryGetValue(m.ClubNo, out Club c) ? c.Name : m.Params.FirstOrDefault() ?? "";
                    res.datas.Add(new lcs.P_Inbox_Club_info
                    {
                        sender_ty = _e_inbox_sender.club,
                        name = club_name,
                        img = "",
                        img_prev = "",
                        string_code = m.StringCode,
                        time = m.Time,
                        param_1 = m.Params.ElementAtOrDefault(0) ?? "",
                        param_2 = m.Params.ElementAtOrDefault(1) ?? "",
                        param_3 = m.Params.ElementAtOrDefault(2) ?? "",
                        param_4 = m.Params.ElementAtOrDefault(3) ?? "",
                        param_5 = m.Params.ElementAtOrDefault(4) ?? "",
                    });
                }
                a.Profile.InboxClubSeen = a.Profile.ClubInbox.Count;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The badges: new system or club inbox messages since the account last listed them.</summary>
        private void ProfileNotification(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Notification_REQ();
            if (!Read(req, po_)) return;
            Account a = s_.Account;
            s_.Link.Send(new lcs_sys.P_Notification_RES
            {
                err_cd = LoginErr(s_),
                club_no = req.club_no,
                only_refresh_bravonor_event_bahama = req.only_refresh_bravonor_event_bahama,
                inbox_sys_new_yn = a != null && _state.SystemInbox.Any(m => m.Seq > a.Profile.InboxSysSeen),
                inbox_club_new_yn = a != null && a.Profile.ClubInbox.Count > a.Profile.InboxClubSeen,
                is_enable_refer_friend_referrer_reward = a != null && ReferEventData(a).Any(x => x.event_state == _e_refer_friend_event_state.enable_claim),
                is_bravonor_event_bahama = a != null && InviteEarnNews(a),
            }, req.request_uid);
        }

        /// <summary>Adds a system notice to every inbox and pushes Notification_INFO to the lobby links.</summary>
        public void PostSystemInbox(string title_, string body_)
        {
            _state.SystemInbox.Add(new InboxMessage { Seq = _state.SystemInbox.Count + 1, Title = title_, Body = body_, Time = Now() });
            foreach (LobbySession s in _sessions.Where(x => x.Account != null))
                s.Link.Send(new lcs_sys.P_Notification_INFO());
        }

        /// <summary>The club inbox's string codes of the club events (texts inbox_title_N / inbox_msg_N; {0} is the club's
        /// name, {1} the new role or the ban's days, 255 for good).</summary>
        public const int InboxJoinApproved = 3, InboxJoinRefused = 4, InboxRoleChanged = 5, InboxChatBan = 6, InboxClubDisbanded = 7;

        /// <summary>Puts a club event in the player's club inbox and pushes Notification_INFO to the player's lobby links.</summary>
        private void PostClubInbox(long user_no_, Club c_, int string_code_, string param_ = "")
        {
            if (!_state.Accounts.TryGetValue(user_no_, out Account a)) return;
            a.Profile.ClubInbox.Add(new ClubInboxMessage { ClubNo = c_.ClubNo, StringCode = string_code_, Params = new List<string> { c_.Name, param_ }, Time = Now() });
            foreach (LobbySession s in SessionsOf(user_no_)) s.Link.Send(new lcs_sys.P_Notification_INFO());
        }
        #endregion
    }
}
