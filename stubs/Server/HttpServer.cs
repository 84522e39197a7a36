// Stand-in for the game's web API (api/api2 hosts) and CDN (Akamai host): answers from ServerState.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVEREL;

namespace Server
{
    public class HttpServer
    {
        private readonly ServerState _state;
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>The club pictures uploaded (/image p=1 logo, p=2 cover) by the name the upload gave back.</summary>
        private readonly Dictionary<string, byte[]> _clubImages = new Dictionary<string, byte[]>();
        /// <summary>The avatar pictures uploaded (/image p=4) by the name the upload gave back.</summary>
        private readonly Dictionary<string, byte[]> _avatarImages = new Dictionary<string, byte[]>();

        public HttpServer(ServerState state_)
        {
            _state = state_;
            // The stub listens only on the loopback address over plain http, so only a client on
            // the same machine reaches it, unlike the game's api, api2 and CDN hosts, which are
            // remote servers.
            _listener.Prefixes.Add("http://127.0.0.1:" + state_.Config.HttpPort + "/");
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Loop);
        }

        private async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(ctx));
            }
        }

        #region request parsing
        /// <summary>The request's fields: JSON body, url-encoded or multipart form, and the query string.</summary>
        private class Fields
        {
            public readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.Ordinal);
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public string Raw = "";

            public string Str(string name_) { string v; return Values.TryGetValue(name_, out v) ? v : ""; }
            public int Int(string name_, int default_ = -1) { int v; return int.TryParse(Str(name_), out v) ? v : default_; }
            public long Long(string name_) { long v; return long.TryParse(Str(name_), out v) ? v : 0; }
        }

        private static Fields Parse(HttpListenerRequest req_)
        {
            Fields f = new Fields();
            foreach (string k in req_.QueryString.AllKeys.Where(k => k != null))
                f.Values[k] = req_.QueryString[k];
            if (!req_.HasEntityBody)
                return f;
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                req_.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string type = req_.ContentType ?? "";
            if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ParseMultipart(f, body, type);
                return f;
            }
            f.Raw = Encoding.UTF8.GetString(body);
            string trimmed = f.Raw.TrimStart();
            if (trimmed.StartsWith("{"))
            {
                try
                {
                    foreach (KeyValuePair<string, JToken> kv in JObject.Parse(trimmed))
                        f.Values[kv.Key] = kv.Value.Type == JTokenType.String ? (string)kv.Value : kv.Value.ToString(Formatting.None);
                }
                catch (JsonException) { }
                return f;
            }
            var form = HttpUtility.ParseQueryString(f.Raw);
            foreach (string k in form.AllKeys.Where(k => k != null))
                f.Values[k] = form[k];
            return f;
        }

        private static void ParseMultipart(Fields f_, byte[] body_, string content_type_)
        {
            string boundary = content_type_.Split(';').Select(s => s.Trim()).Where(s => s.StartsWith("boundary=")).Select(s => s.Substring(9).Trim('"')).FirstOrDefault();
            if (boundary == null) return;
            byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
            List<int> starts = new List<int>();
            for (int i = 0; i + delim.Length <= body_.Length; ++i)
            {
                if (body_.AsSpan(i, delim.Length).SequenceEqual(delim)) { starts.Add(i); i += delim.Length - 1; }
            }
            for (int n = 0; n + 1 < starts.Count; ++n)
            {
                int from = starts[n] + delim.Length + 2; // CRLF after the boundary
                int to = starts[n + 1] - 2;              // CRLF before the next boundary
                if (to <= from) continue;
                int head_end = IndexOf(body_, Encoding.ASCII.GetBytes("\r\n\r\n"), from, to);
                if (head_end < 0) continue;
                string head = Encoding.UTF8.GetString(body_, from, head_end - from);
                string disp = head.Split("\r\n").FirstOrDefault(l => l.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase)) ?? "";
                string name = Attr(disp, "name");
                if (name == null) continue;
                byte[] content = body_.AsSpan(head_end + 4, to - head_end - 4).ToArray();
                if (Attr(disp, "filename") != null) f_.Files[name] = content;
                else f_.Values[name] = Encoding.UTF8.GetString(content);
            }
        }

        private static string Attr(string disposition_, string name_)
        {
            foreach (string part in disposition_.Split(';').Select(s => s.Trim()))
            {
                if (part.StartsWith(name_ + "=")) return part.Substring(name_.Length + 1).Trim('"');
            }
            return null;
        }

        private static int IndexOf(byte[] data_, byte[] what_, int from_, int to_)
        {
            for (int i = from_; i + what_.Length <= to_; ++i)
            {
                if (data_.AsSpan(i, what_.Length).SequenceEqual(what_)) return i;
            }
            return -1;
        }
        #endregion

        #region answers
        private static void Send(HttpListenerContext ctx_, int status_, string content_type_, byte[] body_)
        {
            try
            {
                ctx_.Response.StatusCode = status_;
                ctx_.Response.ContentType = content_type_;
                ctx_.Response.ContentLength64 = body_.Length;
                ctx_.Response.OutputStream.Write(body_, 0, body_.Length);
                ctx_.Response.OutputStream.Close();
            }
            catch (Exception) { }
        }

        private static void Json(HttpListenerContext ctx_, object resp_)
        {
            Send(ctx_, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resp_)));
        }

        private static void Html(HttpListenerContext ctx_, string html_)
        {
            Send(ctx_, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes("<!DOCTYPE html><html><body>" + html_ + "</body></html>"));
        }

        private static void NotFound(HttpListenerContext ctx_)
        {
            Send(ctx_, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        /// <summary>{"result": code} for the calls whose answer carries nothing else.</summary>
        private static object Result(int code_)
        {
            return new Dictionary<string, object> { ["result"] = code_ };
        }
        #endregion

        private void Handle(HttpListenerContext ctx_)
        {
            string path = ctx_.Request.Url.AbsolutePath.TrimEnd('/');
            Fields f;
            try { f = Parse(ctx_.Request); }
            catch (Exception e) { Console.WriteLine("[http] bad request " + path + ": " + e.Message); Send(ctx_, 400, "text/plain", new byte[0]); return; }
            Console.WriteLine("[http] " + ctx_.Request.HttpMethod + " " + ctx_.Request.Url.PathAndQuery + (f.Values.ContainsKey("p") ? " p=" + f.Str("p") : ""));
            try
            {
                lock (_state)
                {
                    switch (path)
                    {
                        case "/conf": Conf(ctx_, f); return;
                        case "/register": Register(ctx_, f); return;
                        case "/forgotpw": ForgotPw(ctx_, f); return;
                        case "/verify": Verify(ctx_, f); return;
                        case "/image": Image(ctx_, f); return;
                        case "/clientip": ClientIp(ctx_, f); return;
                        case "/clientlog": Json(ctx_, Result(0)); return;
                        case "/contactus": Json(ctx_, Result(string.IsNullOrEmpty(f.Str("content")) ? -1 : 0)); return;
                        case "/kyc": Kyc(ctx_, f); return;
                        case "/get": Get(ctx_, f); return;
                        case "/bi": Json(ctx_, Result(0)); return;
                        case "/login": LoginPage(ctx_, f); return;
                        case "/login_res": Html(ctx_, "Log-in finished."); return;
                        case "/luxonpay": Html(ctx_, LuxonForm("APPROVED", "Connect Luxon Pay") + LuxonForm("CANCELLED", "Cancel")); return;
                        case "/luxonpay_res": Html(ctx_, "Luxon Pay finished."); return;
                        case "/auth": SnsResult(ctx_, f); return;
                    }
                    if (path.StartsWith("/auth/")) { SnsLoginPage(ctx_, f, path.Substring(6)); return; }
                    // the image of an NFT the stand-in's chain lists (LobbyServer.ConnectWallet): a blank 512 px picture
                    if (path.StartsWith("/nft/") && _state.Accounts.Values.Any(x => x.Profile.Nfts.Any(n => n.ImgUrl == _state.Config.BaseUrl + path))) { Send(ctx_, 200, "image/png", new UnityEngine.Texture2D(512, 512).EncodeToPNG()); return; }
                    // an uploaded avatar picture, where the game's avatar loader asks for it: the CDN's avatar/<name>
                    if (path.StartsWith("/avatar/") && _avatarImages.TryGetValue(Uri.UnescapeDataString(path.Substring(8)), out byte[] avatar)) { Send(ctx_, 200, "application/octet-stream", avatar); return; }
                    // an uploaded club picture, where the game's club image loader asks for it: the CDN's club/<name>.jpg
                    if (path.StartsWith("/club/") && path.EndsWith(".jpg") && _clubImages.TryGetValue(Uri.UnescapeDataString(path.Substring(6, path.Length - 10)), out byte[] club)) { Send(ctx_, 200, "application/octet-stream", club); return; }
                    if (path.StartsWith("/csv/") || path.StartsWith("/assetbundle/") || path.StartsWith("/config/"))
                    {
                        byte[] data = _state.CdnFile(Uri.UnescapeDataString(path.Substring(1)));
                        if (data == null) NotFound(ctx_);
                        else Send(ctx_, 200, "application/octet-stream", data);
                        return;
                    }
                }
                NotFound(ctx_);
            }
            catch (Exception e)
            {
                Console.WriteLine("[http] " + path + " failed: " + e);
                Send(ctx_, 500, "text/plain", new byte[0]);
            }
        }

        #region /conf
        private void Conf(HttpListenerContext ctx_, Fields f_)
        {
            ServerConfig c = _state.Config;
            switch (f_.Int("p"))
            {
                case 1:
                    {
                        var r = new Api.Conf.ClientInfo.Response
                        {
                            result = 0,
                            v_force = c.ForceVersion,
                            v_recommand = c.RecommendVersion,
                            v_check = "",
                            ls_dns_yn = false,
                            ls_ip = "127.0.0.1",
                            ls_ip2 = "127.0.0.1",
                            ls_port = c.LsPort,
                            alive_send_ms = c.AliveSendMs,
                            alive_expire_ms = c.AliveExpireMs,
                            turning_send = false,
                            turning_send_ms = 0,
                            shop_j = 1,
                            shop_m = 1,
                            shop_pm = 1,
                            redeem_yn = true,
                            m_yn = c.Maintenance ? 1 : 0,
                            m_start = c.Maintenance ? c.MaintenanceStartUtc.ToString("yyyy-MM-dd HH:mm:ss") : "",
                            m_end = c.Maintenance ? c.MaintenanceEndUtc.ToString("yyyy-MM-dd HH:mm:ss") : "",
                            m_msg = c.Maintenance ? c.MaintenanceMsg : "",
                            rum_sec = c.Rum ? c.RumSec : 0,
                            country = "US",
                            country_nm = "United States",
                            client_ip = ClientAddress(ctx_),
                            apk = "",
                            csv_v = (int)c.CsvVersion,
                            csv_v2 = c.CsvVersion.ToString(),
                            csv = c.CsvFile,
                            web_url = c.BaseUrl,
                            web_url2 = c.BaseUrl,
                            v_brand = 0,
                            v_send_membership = 1,
                            list = _state.Shop.Diamonds.ToList(),
                            list2 = c.NoMembershipCatalog ? new List<global::inapp.subscription>() : _state.Shop.Subscriptions.ToList(),
                            cdn_ssl_yn = false,
                            rum_yn = c.Rum,
                        };
                        Json(ctx_, r);
                        return;
                    }
                case 5:
                    {
                        // a system notice the server sent (--push system-notice:TITLE|TEXT); other numbers are unknown
                        KeyValuePair<string, string> notice;
                        if (_state.SystemNotices.TryGetValue(f_.Int("no"), out notice))
                            Json(ctx_, new Api.Conf.SystemNoticeDetail.Response { result = 0, title = notice.Key, notice = notice.Value, img = "", img_h = 0 });
                        else
                            Json(ctx_, new Api.Conf.SystemNoticeDetail.Response { result = (int)RALVEREL.ls._e_err_t.common_no_found });
                        return;
                    }
                case 7:
                    Json(ctx_, new Api.Conf.ClubMembershipInfoList.Response { result = 0, list = _state.Shop.ClubLevels.ToList() });
                    return;
                case 8:
                    {
                        var r = new Api.Conf.BrandInfoList.Response { result = 0, list = new List<Api.BrandInfo>() };
                        // the bundles the CDN folder holds (assetbundle/NAME, fetched from /assetbundle/NAME and saved as NAME)
                        string bundles = string.IsNullOrEmpty(c.CdnDir) ? "" : Path.Combine(c.CdnDir, "assetbundle");
                        if (bundles != "" && Directory.Exists(bundles))
                            foreach (string file in Directory.GetFiles(bundles).OrderBy(x => x, StringComparer.Ordinal))
                            {
                                byte[] data = File.ReadAllBytes(file);
                                r.list.Add(new Api.BrandInfo { filenm = Path.GetFileName(file), filenm_cdn = Path.GetFileName(file), size_byte = data.Length, hash = ServerState.Sha256(data) });
                            }
                        byte[] color = _state.CdnFile("csv/Color.csv");
                        if (color != null)
                        {
                            r.csv = "Color.csv";
                            r.csv_size = color.Length;
                            r.csv_hash = ServerState.Sha256(color);
                        }
                        Json(ctx_, r);
                        return;
                    }
                case 9:
                    Json(ctx_, new Api.Conf.SendMembershipInfo.Response { result = 0, list = _state.Shop.GiftMemberships.ToList() });
                    return;
                case 11:
                    Json(ctx_, new Api.Conf.LSInfo.Response { result = 0, ls_dns_yn = false, ls_ip = "127.0.0.1", ls_ip2 = "127.0.0.1", ls_port = c.LsPort, client_ip = ClientAddress(ctx_) });
                    return;
                case 13:
                    Json(ctx_, new Api.Conf.ReferAFriendRewardInfo.Response { result = 0, list = new List<Api.ReferAFriendInfo> { LobbyServer.ReferReward } });
                    return;
                case 14:
                    Json(ctx_, new Api.Conf.MaintenanceInfo.Response
                    {
                        result = c.Maintenance ? 0 : (int)RALVEREL.ls._e_err_t.common_no_data,
                        m_start = c.Maintenance ? c.MaintenanceStartUtc.ToString("yyyy-MM-dd HH:mm:ss") : "",
                        m_end = c.Maintenance ? c.MaintenanceEndUtc.ToString("yyyy-MM-dd HH:mm:ss") : "",
                        m_msg = c.Maintenance ? c.MaintenanceMsg : "",
                    });
                    return;
            }
            Json(ctx_, Result((int)RALVEREL.ls._e_err_t.common_invalid_parameter));
        }

        private static string ClientAddress(HttpListenerContext ctx_)
        {
            return ctx_.Request.RemoteEndPoint?.Address.ToString() ?? "127.0.0.1";
        }
        #endregion

        #region /register, /forgotpw, /verify
        private PendingEmail NewPending(string email_, string key_, string purpose_, long user_no_)
        {
            PendingEmail p = new PendingEmail { Email = email_, Key = key_, Purpose = purpose_, UserNo = user_no_ };
            _state.Emails[email_] = p;
            Console.WriteLine("[mail] to " + email_ + ": open " + _state.Config.BaseUrl + "/verify?email=" + Uri.EscapeDataString(email_) + "&key=" + Uri.EscapeDataString(key_ ?? ""));
            return p;
        }

        private void Register(HttpListenerContext ctx_, Fields f_)
        {
            switch (f_.Int("p"))
            {
                case 3:
                    {
                        string email = f_.Str("email");
                        var r = new Api.Register.SendCodeToEmail.Response { result = 0 };
                        if (string.IsNullOrWhiteSpace(email)) { r.result = (int)RALVEREL.ls._e_err_t.common_invalid_parameter; Json(ctx_, r); return; }
                        Account a = _state.FindByEmail(email);
                        if (a != null && a.AccType == (byte)_e_account.email) r.result = 1;
                        else if (a != null)
                        {
                            r.result = 2;
                            r.type = a.AccType == (byte)_e_account.facebook ? "F" : a.AccType == (byte)_e_account.google ? "G" : a.AccType == (byte)_e_account.apple ? "P" : "";
                        }
                        else NewPending(email, f_.Str("key"), "register", 0);
                        Json(ctx_, r);
                        return;
                    }
                case 4:
                    {
                        // The client sends the address it is waiting on in "email".
                        PendingEmail p;
                        var r = new Api.Register.CheckEmailVerification.Response { result = 0 };
                        if (!_state.Emails.TryGetValue(f_.Str("email"), out p)) r.verify_result = 0;
                        else
                        {
                            if (_state.Config.AutoVerify) p.Verified = true;
                            r.verify_result = p.Verified ? 1 : 2;
                        }
                        Json(ctx_, r);
                        return;
                    }
                case 11:
                    {
                        Account a = _state.FindBySession(f_.Long("user_no"), f_.Str("login_session_key"));
                        var r = new Api.Register.QRToken.Response { result = a == null ? (int)RALVEREL.ls._e_err_t.not_login : 0 };
                        if (a != null)
                        {
                            r.token = _state.NewKey();
                            r.exp_dt = DateTime.UtcNow.AddMinutes(10).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        Json(ctx_, r);
                        return;
                    }
            }
            Json(ctx_, Result((int)RALVEREL.ls._e_err_t.common_invalid_parameter));
        }

        private void ForgotPw(HttpListenerContext ctx_, Fields f_)
        {
            switch (f_.Int("p"))
            {
                case 4:
                    {
                        string email = f_.Str("email");
                        Account a = _state.FindByEmail(email);
                        var r = new Api.ForgotPw.SendCodeToEmail.Response { result = 0 };
                        if (a == null) r.result = (int)RALVEREL.ls._e_err_t.account_not_in_db;
                        else
                        {
                            r.type = a.AccType == (byte)_e_account.email ? "E" : "";
                            NewPending(email, f_.Str("key"), "forgot", a.UserNo);
                        }
                        Json(ctx_, r);
                        return;
                    }
                case 5:
                    {
                        PendingEmail p;
                        Account a = _state.FindByEmail(f_.Str("email"));
                        int result = 0;
                        if (a == null) result = (int)RALVEREL.ls._e_err_t.account_not_in_db;
                        else if (!_state.Emails.TryGetValue(a.Email, out p) || p.Purpose != "forgot" || p.Key != f_.Str("key") || !p.Verified)
                            result = (int)RALVEREL.ls._e_err_t.common_invalid_parameter;
                        else
                        {
                            a.PwHash = f_.Str("pwd");
                            _state.Emails.Remove(a.Email);
                        }
                        Json(ctx_, new Api.ForgotPw.ChangePassword.Response { result = result });
                        return;
                    }
                case 11:
                    {
                        Account a = _state.FindBySession(f_.Long("user_no"), f_.Str("login_session_key"));
                        string email = f_.Str("email");
                        int result = 0;
                        if (a == null) result = (int)RALVEREL.ls._e_err_t.not_login;
                        else if (string.IsNullOrWhiteSpace(email)) result = (int)RALVEREL.ls._e_err_t.common_invalid_parameter;
                        else if (_state.FindByEmail(email) != null) result = (int)RALVEREL.ls._e_err_t.register_join_id;
                        else NewPending(email, f_.Str("key"), "bind", a.UserNo);
                        Json(ctx_, new Api.ForgotPw.BindEmail.Response { result = result });
                        return;
                    }
            }
            Json(ctx_, Result((int)RALVEREL.ls._e_err_t.common_invalid_parameter));
        }

        /// <summary>The link of the (printed) e-mail: marks the address verified.</summary>
        private void Verify(HttpListenerContext ctx_, Fields f_)
        {
            PendingEmail p;
            if (_state.Emails.TryGetValue(f_.Str("email"), out p) && p.Key == f_.Str("key"))
            {
                p.Verified = true;
                Html(ctx_, "E-mail address verified. Go back to the game.");
                return;
            }
            Html(ctx_, "This link is not valid.");
        }
        #endregion

        #region /image, /clientip, /kyc, /get
        private void Image(HttpListenerContext ctx_, Fields f_)
        {
            Account a = _state.FindBySession(f_.Long("user_no"), f_.Str("login_session_key"));
            if (a == null) { Json(ctx_, Result((int)RALVEREL.ls._e_err_t.not_login)); return; }
            int p = f_.Int("p");
            byte[] data = f_.Files.Values.FirstOrDefault();
            if (p < 1 || p > 4 || data == null || (p == 3 && f_.Str("email").Length == 0)) { Json(ctx_, Result((int)RALVEREL.ls._e_err_t.common_invalid_parameter)); return; }
            // the image is kept on the CDN folder when there is one, under image/<user>_<p>_<n>.png
            // an avatar is named nft_... (img_ty 2) or custom_..., as the game tells them (GlobalFunction.IsNftAvatarImage, IsCustomAvatarImage)
            string name = (p == 4 ? (f_.Int("img_ty") == 2 ? "nft_" : "custom_") : "") + a.UserNo + "_" + p + "_" + DateTime.UtcNow.Ticks + ".png";
            if (data != null && !string.IsNullOrEmpty(_state.Config.CdnDir))
            {
                Directory.CreateDirectory(Path.Combine(_state.Config.CdnDir, "image"));
                File.WriteAllBytes(Path.Combine(_state.Config.CdnDir, "image", name), data);
            }
            if (p == 4) { a.Img = name; _avatarImages[name] = data; }
            if (p <= 2) _clubImages[name] = data;
            // p=3: the player's QR code mailed to the address given (printed, as the sign-up check's link is)
            if (p == 3) Console.WriteLine("[mail] to " + f_.Str("email") + ": your QR code, attached " + name + " (" + data.Length + " bytes)");
            Json(ctx_, new Dictionary<string, object> { ["result"] = 0, ["filenm"] = name });
        }

        private void ClientIp(HttpListenerContext ctx_, Fields f_)
        {
            switch (f_.Int("p"))
            {
                case 6:
                    // The location is fixed (United States, zero latitude and longitude, empty
                    // subdivision) for every caller, unlike a real IP-location lookup, which
                    // answers per client address.
                    Json(ctx_, new Api.ClientIp.LocationInfo.Response { result = 0, country = "US", country_nm = "United States", subdivision = "", subdivision_cd = "", state = "", latitude = "0", longitude = "0" });
                    return;
                case 7:
                    {
                        Account a = _state.FindBySession(f_.Long("user_no"), f_.Str("otp_login_session_key"));
                        Json(ctx_, new Api.ClientIp.SaveIp.Response { result = a == null ? (int)RALVEREL.ls._e_err_t.not_login : 0 });
                        return;
                    }
            }
            Json(ctx_, Result((int)RALVEREL.ls._e_err_t.common_invalid_parameter));
        }

        private void Kyc(HttpListenerContext ctx_, Fields f_)
        {
            Account a = _state.FindBySession(f_.Long("user_no"), f_.Str("login_session_key"));
            int result = a == null ? (int)RALVEREL.ls._e_err_t.not_login : (string.IsNullOrWhiteSpace(f_.Str("name")) || f_.Files.Count == 0 ? (int)RALVEREL.ls._e_err_t.common_invalid_parameter : 0);
            if (result == 0)
            {
                // the documents wait for review (Profile_Change_Before says review, Profile_KYC_Get gives them back)
                a.Profile.KycState = (byte)RALVEREL._e_kyc_state.review;
                a.Profile.KycName = f_.Str("name");
                a.Profile.KycCountry = f_.Str("country");
                a.Profile.KycAddress1 = f_.Str("address1");
                a.Profile.KycAddress2 = f_.Str("address2");
                a.Profile.KycBirthday = f_.Str("birth");
                // the operator's review verifies the documents at once (--kyc-verify) or turns them down (--kyc-reject)
                if (_state.Config.KycVerify) a.Profile.KycState = (byte)RALVEREL._e_kyc_state.verify;
                string[] reject = _state.Config.KycReject.Split('|');
                if (reject[0].Length > 0)
                {
                    a.Profile.KycState = (byte)RALVEREL._e_kyc_state.reject;
                    a.Profile.KycRejectReason = reject[0];
                    a.Profile.KycRejectItems = reject.Skip(1).ToList();
                }
            }
            Json(ctx_, new Api.Kyc.Upload.Response { result = result });
        }

        private void Get(HttpListenerContext ctx_, Fields f_)
        {
            // NFT profile (p=1): the NFT the player set as its avatar, as the stand-in's chain holds it (wallet as owner, contract as creator)
            NftItem n = _state.Accounts.Values.FirstOrDefault(x => x.LoginId == f_.Str("user_id"))?.Profile.NftAvatar;
            if (n == null) { Json(ctx_, new Api.GetProfileNft.Response { result = (int)RALVEREL.ls._e_err_t.common_no_data }); return; }
            Json(ctx_, new Api.GetProfileNft.Response { result = 0, name = n.Name, image_url = n.ImgUrl, permalink = n.ImgUrl, creator = n.Contract, owner = n.Wallet, price = "" });
        }
        #endregion

        #region PC web log-in pages
        /// <summary>
        /// ExternalWebUrl/login?type=F|G|P: the web log-in page. Its form leads to /login_res with the
        /// account's id and token, the URL the log-in popup watches for.
        /// </summary>
        private void LoginPage(HttpListenerContext ctx_, Fields f_)
        {
            string type = f_.Str("type");
            string id = f_.Str("id");
            if (!string.IsNullOrEmpty(id) && (type == "F" || type == "G" || type == "P"))
            {
                string token = SnsToken(type, id, f_.Str("email"));
                string url = _state.Config.BaseUrl + "/login_res?type=" + type + "&id=" + Uri.EscapeDataString(id) + "&token=" + token;
                ctx_.Response.Redirect(url);
                Send(ctx_, 302, "text/html", new byte[0]);
                return;
            }
            Html(ctx_, "<form action=\"/login\" method=\"get\"><input type=\"hidden\" name=\"type\" value=\"" + HttpUtility.HtmlEncode(type) + "\">"
                + "<input name=\"id\" placeholder=\"account id\"><input name=\"email\" placeholder=\"e-mail of the account (optional)\"><button type=\"submit\">Log in</button></form>");
        }

        /// <summary>ExternalWebUrl/luxonpay: the wallet's link page; each button leads to /luxonpay_res with its status.</summary>
        private static string LuxonForm(string status_, string text_)
        {
            return "<form action=\"/luxonpay_res\" method=\"get\"><input type=\"hidden\" name=\"status\" value=\"" + status_ + "\"><button type=\"submit\">" + text_ + "</button></form>";
        }

        /// <summary>The token an SNS account logs in with; the account is made on first use (with the provider's e-mail, if given and not taken).</summary>
        private string SnsToken(string type_, string id_, string email_ = "")
        {
            byte acc = type_ == "F" ? (byte)_e_account.facebook : type_ == "G" ? (byte)_e_account.google : (byte)_e_account.apple;
            Account a = _state.FindByLogin(acc, id_) ?? _state.NewAccount(id_, acc, _state.FindByEmail(email_) == null ? email_ : "", "");
            if (string.IsNullOrEmpty(a.PwHash)) a.PwHash = _state.NewKey();
            return a.PwHash;
        }

        /// <summary>ExternalWebUrl/auth/&lt;provider&gt;?c_key=K: the browser log-in; ?id= finishes it for c_key.</summary>
        private void SnsLoginPage(HttpListenerContext ctx_, Fields f_, string provider_)
        {
            string type = provider_ == "facebook" ? "F" : provider_ == "google" ? "G" : provider_ == "apple" ? "P" : "";
            string ckey = f_.Str("c_key");
            string id = f_.Str("id");
            if (type == "" || ckey == "") { NotFound(ctx_); return; }
            if (!string.IsNullOrEmpty(id))
            {
                _state.SnsLogins[ckey] = new KeyValuePair<string, string>(id, SnsToken(type, id));
                Html(ctx_, "Log-in finished. Go back to the game.");
                return;
            }
            Html(ctx_, "<form method=\"get\"><input type=\"hidden\" name=\"c_key\" value=\"" + HttpUtility.HtmlEncode(ckey) + "\">"
                + "<input name=\"id\" placeholder=\"" + provider_ + " account id\"><button type=\"submit\">Log in</button></form>");
        }

        /// <summary>ExternalWebUrl/auth?c_key=K, polled by the client: the finished log-in, or empty id while waiting.</summary>
        private void SnsResult(HttpListenerContext ctx_, Fields f_)
        {
            KeyValuePair<string, string> done;
            var r = new Api.SnsLoginResult { result = 0 };
            if (_state.SnsLogins.TryGetValue(f_.Str("c_key"), out done))
            {
                r.userid = done.Key;
                r.idToken = done.Value;
                _state.SnsLogins.Remove(f_.Str("c_key"));
            }
            Json(ctx_, r);
        }
        #endregion
    }
}
