/*
 * Runs the startup configuration calls and several fire-and-forget server requests, and keeps the
 * maintenance window and membership data they return. ClientInfoAsync fetches the client config,
 * retrying in some cases, and pushes its values into other managers and the domain tables. If that
 * fetch fails, it falls back to GetMaintenanceInfo, which reads a maintenance text file from the
 * CDN domain. OnCompleteClientInfo relies on values ClientInfoAsync stored, such as MaintenanceYn
 * and _sendMembershipSvVersion, to start membership and referral requests. It then hands off to
 * CheckMaintenance, which either shows the maintenance popup or lets loading continue. The
 * remaining methods each wrap one endpoint for logging, uploads, link shortening or maintenance
 * data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Cysharp.Threading.Tasks;
using RALVEREL.Rum;
using inapp;
using LitJson;
using Localization;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace RALVEREL
{
    public class ApiManager : LazySingleton<ApiManager>, IManualAppTerminated, ILifeCycleUnit
    {
        #region Constants

        public const string KEY_MEMBERSHIP_VERSION = "MemberShip_version";
        public const string KEY_MEMBERSHIP_INFO = "MemberShip_info";
        /// <summary>
        /// Indexed by the values in UploadKycAsync's uploadFileTypes, so valid types are 0 to 3;
        /// each entry supplies both the form field name and the file-name prefix.
        /// </summary>
        private readonly string[] _keyImageTypeNames = { "identity", "driver", "passport", "residency" };
        public const int ExceptionErr = -999999;

        #endregion

        #region Properties

        /// <summary>
        /// 1 means maintenance is active. CheckMaintenance compares against 1, GetMaintenanceInfo
        /// sets 1 when the CDN window covers now, and MaintenanceInfoAsync resets it to 0.
        /// </summary>
        public int MaintenanceYn { get; set; }
        public string MaintenanceStart { get; private set; } = string.Empty;
        public string MaintenanceEnd { get; private set; } = string.Empty;
        public string MaintenanceMsg { get; private set; } = string.Empty;
        public string WebApkFileName { get; private set; }
        public int ClientConfigFailCode { get; private set; }
        public int ClubMembershipApiVersion { get; private set; }

        /// <summary>
        /// Running index for SubHistoryAsync, wrapped back to 0 at its limit.
        /// </summary>
        private long _subsIndexKey;
        /// <summary>
        /// Prevents overlapping club membership requests. It is reset only on failure, so after a
        /// successful fetch later calls in the same session return early.
        /// </summary>
        private bool _isClubMembershipUpdated;

        #endregion

        #region Fields
        /// <summary>
        /// Membership data version from the latest client config; compared with the cached version
        /// to decide whether the stored membership JSON must be refetched.
        /// </summary>
        private int _sendMembershipSvVersion;
        private PlayerPrefsInt _sendMembershipApiVersion;
        private PlayerPrefsString _sendMembershipJsonString;

        #endregion

        #region C# Methods
        public ApiManager()
        {
            // Both cached values live in PlayerPrefs under the player-prefs prefix plus a fixed
            // suffix, with 0 and an empty string as the defaults.
            _sendMembershipApiVersion = new PlayerPrefsInt(() => GlobalFunction.GetPlayerPrevHead()+"Send_MemberShip_APIKey", true, 0);
            _sendMembershipJsonString = new PlayerPrefsString(() =>
                GlobalFunction.GetPlayerPrevHead() + "Send_MemberShip_Json", true, string.Empty);
        }
        #endregion
        
        #region Public Methods

        #region API Calls

        /// <summary>
        /// Sends the config request in a loop and asks CheckRetryClientInfo after each attempt
        /// whether to repeat it. Before retrying after a transport failure, it flips Api.Domains'
        /// DSA flag. The result of the last attempt is returned in every case.
        /// </summary>
        public async UniTask<Api.ApiResultJson<Api.Conf.ClientInfo.Response>> ClientInfoAsync()
        {
            AnalyticsManager.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.api_call_conf1));
            var callCount = 0;
            Api.ApiResultJson<Api.Conf.ClientInfo.Response> apiResultJson = null;

            bool isRetry;
            do
            {
                callCount++;
                // The platform enum is narrowed to a byte for the request.
                apiResultJson = await Api.Conf.ClientInfo.PostAsync((byte)GlobalFunction.GetPlatform(), GlobalFunction.GetDeviceCID(), 0);
                isRetry = CheckRetryClientInfo(apiResultJson, callCount);
                if (isRetry && !apiResultJson.IsDone)
                    Api.Domains.InvertDsaFlag();
            } while (isRetry);

            // A transport failure or a nonzero result code ends here: the error is recorded, the
            // CDN maintenance check starts without being awaited, and the failed result goes back
            // to the caller with no config values applied.
            if (!(apiResultJson.IsDone && apiResultJson.Resp.result.Equals(0)))
            {
                OnErrorClientInfo(apiResultJson);
                GetMaintenanceInfo().Forget();
                return apiResultJson;
            }

            
            var resp = apiResultJson.Resp;
            // A null or empty csv_v2 is treated as version 0.
            LocalizationService.Instance.CsvVersion = Convert.ToInt64(string.IsNullOrEmpty(resp.csv_v2) ? "0" : resp.csv_v2);
            LocalizationService.Instance.DownloadFileName = resp.csv;

            Api.Domains.SetExternalUrls(resp.web_url, resp.web_url2);
            // When the config reports the CDN without SSL, the Akamai URL is downgraded to http
            // before anything is fetched from it.
            if (!resp.cdn_ssl_yn) Api.Domains.ChangeToHttpAkamaiUrl();

            MaintenanceYn = resp.m_yn;
            MaintenanceMsg = resp.m_msg;
            MaintenanceStart = resp.m_start;
            MaintenanceEnd = resp.m_end;
            WebApkFileName = resp.apk;
            _sendMembershipSvVersion = resp.v_send_membership;
            // Cleared here and refilled by SendMembershipInfoAsync, so the list holds only grants
            // from the current config round.
            DataManager.SendMembership.Clear();
            ClubMembershipApiVersion = resp.shop_m;
            FSMonoSingleton<AssetBundleManager>.Instance.SetBundleVersion(resp.v_brand);
            FSMonoSingleton<DataManager>.Instance.ShowRedeemBtn = resp.redeem_yn;
            SocketManager.Instance.SetDllTimes(resp.alive_send_ms, resp.alive_expire_ms, resp.turning_send, resp.turning_send_ms);
            IapManager.Instance.SetCatalog(resp.list, resp.list2);
            SetLSInfo(resp.ls_ip, resp.ls_dns_yn, resp.ls_port, resp.ls_ip2, resp.client_ip);
            NetTester.Instance.InitSocketClients(resp.ls_port, resp.alive_send_ms, resp.alive_expire_ms, resp.turning_send, resp.turning_send_ms);
            RumManager.Instance.SetActivated(resp.rum_yn);
            NetTester.Instance.Activated = resp.rum_yn;
            NetTester.Instance.CoolTimeSec = resp.rum_sec;
            
            return apiResultJson;
        }

        /// <summary>
        /// A transport failure is retried only on QA, Local or DEV sites and only while callCount
        /// is below 2, so those sites get at most one retry and other sites get none. A successful
        /// response is retried only outside check-live mode, when v_check can be compared and the
        /// comparison is 0 or less, and when both check URLs are non-empty; the domains are
        /// switched to those URLs before the next call. A nonzero result code never retries.
        /// </summary>
        private bool CheckRetryClientInfo(Api.ApiResultJson<Api.Conf.ClientInfo.Response> apiResultJson, int callCount)
        {
            if (!apiResultJson.IsDone)
            {
                var siteType = App.CurrentSiteType;
                return (siteType == SiteType.QA || siteType == SiteType.Local || siteType == SiteType.DEV)
                       && callCount < 2;
            }

            if (0.Equals(apiResultJson.Resp.result))
            {
                if (App.IsCheckLive()) return false;
                var resp = apiResultJson.Resp;
                if (ModuleVersion.TryCompareToAppVersion(resp.v_check, out var compareToAppVersion) && compareToAppVersion <= 0)
                {
                    if (string.IsNullOrEmpty(resp.v_check_url) || string.IsNullOrEmpty(resp.v_check_url2))
                    {
                        return false;
                    }
                    else
                    {
                        Api.Domains.ToCheckLive(resp.v_check_url, resp.v_check_url2);
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Records an analytics event, then turns the failure into ClientConfigFailCode and a
        /// type-101 client log sent with user number 0. Null, invalid or empty response bodies give
        /// 1001 and a deserialization exception gives 1003. Other transport error types set no
        /// code, and a nonzero server result is stored unchanged, e.g. result 5 gives fail code 5.
        /// </summary>
        private void OnErrorClientInfo(Api.ApiResultJson<Api.Conf.ClientInfo.Response> apiResultJson)
        {
            AnalyticsManager.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.call_error, string.Format("ApiError:{0} api:{1}", apiResultJson.ErrorType, Api.Domains.WebApi)));
            if (!apiResultJson.IsDone)
            {
                switch (apiResultJson.ErrorType)
                {
                    case Api.ErrorType.Resp_NullResponse:
                    case Api.ErrorType.Resp_InvalidResult:
                    case Api.ErrorType.Resp_EmptyDownloadHandlerText:
                        {
                            const int errCode = 1001;
                            HSDebug.Log("ApiConf", "parse1 from_json error.");
                            CallClientLogAsync(0L, new log.tracking_log_type_101()
                            {
                                error_type = 1,
                                error_message = "api return false.(res null!)",
                                error_code = errCode
                            }).Forget();
                            ClientConfigFailCode = errCode;
                            break;
                        }
                    case Api.ErrorType.Resp_ExceptionOnDeserialization:
                        {
                            const int errCode = 1003;
                            HSDebug.Log("ApiConf", "parse1 from_json error.");
                            CallClientLogAsync(0L, new log.tracking_log_type_101()
                            {
                                error_type = 1,
                                error_message = "exception on deserialization.",
                                error_code = errCode
                            }).Forget();
                            ClientConfigFailCode = errCode;
                            break;
                        }
                }
            }
            else if (!0.Equals(apiResultJson.Resp.result))
            {
                var result = apiResultJson.Resp.result;
                HSDebug.Log("ApiConf", $"api return false.(result:{result})");
                CallClientLogAsync(0L, new log.tracking_log_type_101()
                {
                    error_type = 2,
                    error_message = $"api res code! {result}",
                    error_code = result,
                }).Forget();
                ClientConfigFailCode = result;
                HSDebug.ErrLog(MethodBase.GetCurrentMethod()?.Name, $"res.result :{result}");
            }
        }
        
        /// <summary>
        /// The membership and referral requests are not awaited, so CheckMaintenance runs before
        /// they finish.
        /// </summary>
        public void OnCompleteClientInfo()
        {
            AnalyticsManager.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.check_maintenance_1));
            SendMembershipInfoAsync().Forget();
            ReferAFriendRewardInfoAsync().Forget();
            CheckMaintenance();
        }

        /// <summary>
        /// Refreshes only the socket-server addresses. On failure nothing is changed and the raw
        /// result is returned.
        /// </summary>
        public async UniTask<Api.ApiResultJson<Api.Conf.LSInfo.Response>> LSInfoAsync()
        {
            var apiResultJson = await Api.Conf.LSInfo.PostAsync();
            if (!(apiResultJson.IsDone && apiResultJson.Resp.result.Equals(0))) return apiResultJson;
            var resp = apiResultJson.Resp;
            SetLSInfo(resp.ls_ip, resp.ls_dns_yn, resp.ls_port, resp.ls_ip2, resp.client_ip);
            return apiResultJson;
        }

        /// <summary>
        /// Gives the client IP to the socket client, and gives both server addresses, the port and
        /// the DNS flag to the socket domain table.
        /// </summary>
        private void SetLSInfo(string ls_ip_, bool ls_dns_yn_, int ls_port_, string ls_ip2_, string client_ip_)
        {
            var ls_ip = ls_ip_;
            var ls_dns_yn = ls_dns_yn_;
            var ls_ip2 = ls_ip2_;
            SocketManager.Instance.Client.SetIp(client_ip_);
            HSDebug.Log("LS Info", $"ip: {ls_ip} port: {ls_port_}");
            SocketManager.Instance.Domains.SetUrls(ls_ip, ls_ip2, ls_port_, ls_dns_yn);
        }

        /// <summary>
        /// During maintenance only the loading overlay and the popup are shown, and the normal path
        /// is skipped. Otherwise the membership list and the localization CSV check start in the
        /// background, and the splash screen, if there is one, is told the API step succeeded.
        /// </summary>
        private void CheckMaintenance()
        {
            if (1 == MaintenanceYn)
            {
                AnalyticsManager.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.maintenance));
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "", true, 11f);
                FSMonoSingleton<PopupManager>.Instance.ShowMaintenancePopup(MaintenanceStart, MaintenanceEnd, MaintenanceMsg);
            }
            else
            {
                GetClubMembershipInfoAsync().Forget();
                LocalizationService.Instance.CheckAndDownloadCsvAsync().Forget();
                AnalyticsManager.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.api_complete_1));

                if (FSMonoSingleton<GameUIManager>.Instance.TryGetSplashScreen(out var splashScreen))
                    splashScreen.SetApiComplete(true);
            }
        }

        private async UniTaskVoid GetClubMembershipInfoAsync()
        {
            var apiVersion = ClubMembershipApiVersion;
            // A stored version equal to the config's shop_m means the list is already saved; -1
            // bypasses this check and always refetches.
            if (-1 != apiVersion && PlayerPrefs.HasKey(KEY_MEMBERSHIP_VERSION) &&
                PlayerPrefs.GetInt(KEY_MEMBERSHIP_VERSION) == apiVersion) // 이미 조회한 적 있음
                return;

            if (_isClubMembershipUpdated) return; // 이미 조회 시작중이면 그냥 리턴
            _isClubMembershipUpdated = true;
            var result =
                await Api.Conf.ClubMembershipInfoList.PostAsync((byte)GlobalFunction.GetPlatform(), false); // 멤버십 리스트 가져오기
            if (!(result.IsDone && result.Resp.result.Equals(0)))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_api_err").ParceNewLine(), true);
                _isClubMembershipUpdated = false;
                return;
            }

            // The version is saved only together with a successfully fetched list, so a failed
            // attempt is retried on the next call.
            PlayerPrefs.SetInt(KEY_MEMBERSHIP_VERSION, apiVersion);
            PlayerPrefs.SetString(KEY_MEMBERSHIP_INFO, JsonConvert.SerializeObject(result.Resp.list));
        }

        /// <summary>
        /// A maintenance window that covers now sets the flag and reuses CheckMaintenance to show
        /// the popup. Any other outcome, including a failed download, marks the splash screen's API
        /// step as failed and moves it to done; without a splash screen nothing happens.
        /// </summary>
        public async UniTaskVoid GetMaintenanceInfo()
        {
            if (await GetMaintenanceInfoAsync())
            {
                MaintenanceYn = 1;
                AnalyticsManager.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.check_maintenance_2));
                CheckMaintenance();
            }
            else
            {
                if (!FSMonoSingleton<GameUIManager>.Instance.TryGetSplashScreen(out var splashScreen)) return;
                AnalyticsManager.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.api_complete_failed));
                splashScreen.SetApiComplete(false);
                splashScreen.ChangeSequence(SplashScreen._e_sequence.done);
            }
        }

        /// <summary>
        /// 점검 정보 받아오기
        /// </summary>
        private async UniTask<bool> GetMaintenanceInfoAsync()
        {
            // CDN base, then the config path, then "maintenance.txt", joined by Append with single
            // slashes.
            var akamaiUrl = Api.ToUri(Api.DomainType.Akamai).Append(Api.ToPath(Api.PathType.AkamaiConfig), "maintenance.txt");
            var getMaintenanceResult = await Api.GetTextAsync(akamaiUrl);
            // For diagnostics, the failure log also holds each domain's latest lookup result and
            // the outcome of a reachability check against a public site, before false is returned.
            if (!getMaintenanceResult.IsDone || string.IsNullOrWhiteSpace(getMaintenanceResult.DownloadHandlerText))
            {
                var trackingLogType100 = new log.tracking_log_type_100()
                {
                    error_type = 2,
                    error_message = getMaintenanceResult.Error,
                    error_code = getMaintenanceResult.ResponseCode
                };
                var check = await DoCheckGoogleAsync();
                trackingLogType100.TryAddLookUp(Api.Domains.WebApi);
                trackingLogType100.TryAddLookUp(Api.Domains.WebApiV2);
                trackingLogType100.TryAddLookUp(Api.Domains.Akamai);
                trackingLogType100.get_google.res_message = check.First;
                if (check.Second != null)
                {
                    trackingLogType100.get_google.exception.Message = check.Second.Message;
                    trackingLogType100.get_google.exception.Source = check.Second.Source;
                    trackingLogType100.get_google.exception.StackTrace = check.Second.StackTrace;
                }

                CallClientLogAsync(0, trackingLogType100).Forget();
                return false;
            }

            // CRLF pairs are stripped before parsing. start_dt and end_dt are read directly, while
            // the message uses the key for the current language and falls back to empty when that
            // key is absent.
            JsonData data = JsonMapper.ToObject(getMaintenanceResult.DownloadHandlerText.Replace("\r\n", string.Empty));
            MaintenanceStart = (string)data["start_dt"];
            MaintenanceEnd = (string)data["end_dt"];
            var langKey = GlobalFunction.GetLangDBString(LocalizationService.Instance.GetLanguageId());
            MaintenanceMsg = GlobalFunction.JsonDataContainsKey(data, langKey) ? (string)data[langKey] : string.Empty;

            // True only when local now falls inside the window, with both ends included.
            if (DateTime.Now >= GlobalTimeManager.ToLocalTime(MaintenanceStart) &&
                DateTime.Now <= GlobalTimeManager.ToLocalTime(MaintenanceEnd)) return true;
            return false;
        }

        /// <summary>
        /// Returns a short status text paired with any thrown exception. Request errors come back
        /// as text with a null exception, and the 10-second timeout bounds the wait.
        /// </summary>
        private async UniTask<Pair<string, Exception>> DoCheckGoogleAsync()
        {
            const string url = "https://google.com";
            try
            {
                using var www = UnityWebRequest.Get(url);
                www.timeout = 10;
                await www.SendWebRequest();

                if (!string.IsNullOrEmpty(www.error))
                    return new Pair<string, Exception>(www.error, null);
                return new Pair<string, Exception>(200L == www.responseCode ? "succeed!" : $"responseCode : {www.responseCode}", null);
            }
            catch (Exception e)
            {
                return new Pair<string, Exception>("failed!", e);
            }
        }

        public async UniTask<Api.ApiResultJson<Api.SnsLoginResult>> SnsLoginResultAsync(string url_)
        {
            return await Api.GetAsync<Api.SnsLoginResult>(url_, null);
        }

        public async UniTaskVoid CallClientLogAsync(long userNo, log.tracking_log log)
        {
            // Nothing is sent for a null log, an empty JSON string or a log type of 0.
            if (log == null) return;
            var json = log.to_json();
            var type = log.type;
            if (string.IsNullOrEmpty(json) || log.type == 0) return;
            await Api.ClientLog.SendLog.PostAsync(userNo.ToString(), json, type);
        }

        public async UniTaskVoid SubHistoryAsync(long userNo, string logType, int platform, string guid, string productId,
            string orderId, string token, string tokenBefore, string expdtStr, string sbscPurchaseKey, string errStr, string log)
        {
            const long kMaxIndexSubHistory = 2140000000;
            // Pre-increments the counter and wraps it to 0 once it reaches 2,140,000,000, which
            // keeps the later int cast below 2,147,483,647.
            _subsIndexKey = ++_subsIndexKey >= kMaxIndexSubHistory ? 0 : _subsIndexKey;
            await Api.ClientLog.SubscriptionHistory.PostAsync(
                platform.ToString(),
                logType,
                guid,
                userNo.ToString(),
                productId,
                orderId,
                token,
                tokenBefore,
                log,
                expdtStr,
                sbscPurchaseKey,
                errStr,
                (int)_subsIndexKey);
        }

        /// <summary>
        /// 멤버십 지급
        /// </summary>
        private async UniTaskVoid SendMembershipInfoAsync()
        {
            Api.Conf.SendMembershipInfo.Response resp = null;
            // Uses the cached JSON unless the config's server version is newer than the cached
            // version or the cache does not parse. Only a successful fetch updates both cached
            // values, and the raw response is cached before the empty-list check.
            if(_sendMembershipSvVersion > _sendMembershipApiVersion.Value || !_sendMembershipJsonString.Value.TryDeserialize(out resp))
            {
                var apiResultJson = await Api.Conf.SendMembershipInfo.PostAsync();
                if (!(apiResultJson.IsDone && apiResultJson.Resp.result.Equals(0))) return;
                _sendMembershipApiVersion.Value = _sendMembershipSvVersion;
                _sendMembershipJsonString.Value = apiResultJson.DownloadHandlerText;
                resp = apiResultJson.Resp;
                if (resp.list == null || resp.list.Count <= 0) return;
            }

            // Each entry's grade is cast through byte into the membership enum before being added.
            for (int i = 0, iMax = resp.list.Count; i < iMax; ++i)
                DataManager.SendMembership.Add((_e_user_membership)(byte)resp.list[i].grade, resp.list[i].day,
                    resp.list[i].jewel, resp.list[i].gp_no);
        }

        private async UniTaskVoid ReferAFriendRewardInfoAsync()
        {
            // The old referral list is cleared before the request, so it stays empty if the
            // request fails.
            FSMonoSingleton<DataManager>.Instance.refer_gift_info.Clear();

            var apiResultJson = await Api.Conf.ReferAFriendRewardInfo.PostAsync();
            if (!(apiResultJson.IsDone && apiResultJson.Resp.result.Equals(0))) return;

            if (apiResultJson.Resp.list != null)
                FSMonoSingleton<DataManager>.Instance.refer_gift_info.list = apiResultJson.Resp.list;
        }

        /// <summary>
        /// 팝업창 - 단축 링크 클립보드 복사
        /// </summary>
        public async UniTaskVoid ShortLinksAsync(string apiKey, string longLinks)
        {
            var apiResultJson = await Api.FirebaseDynamicLinks.ShortLinks.PostAsync(apiKey, longLinks);
            // Only IsDone is checked here, not a result code, before shortLink is copied to the
            // clipboard and the toast is shown.
            if (!apiResultJson.IsDone) return;
            GUIUtility.systemCopyBuffer = apiResultJson.Resp.shortLink;

            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_pc_share_url_copy"), false);
        }
        public async UniTask<Api.ApiResultJson<Api.ContactUs.Ask.Response>> AskToContactUsAsync(string key, string email, string contents, string[] uploadFiles)
        {
            Api.BinaryData binaryData = default;
            // The compressed logs are attached as log.zip only when compression succeeds;
            // otherwise binaryData stays at its default.
            if (LogWriter.Instance.TryCompressLogs(out var ms))
                binaryData = new Api.BinaryData("logfile", ms.ToArray(), "log.zip", "application/zip");
            
            var apiResultJson = await Api.ContactUs.Ask.PostAsync(key, email, contents, binaryData, true, true);
            return apiResultJson;
        }
        /// <summary>
        /// Reads each file fully and names the form field and file after its type: type 1 with
        /// "a/b.png" becomes field "driver" with file "driver.png". uploadFileTypes needs an entry
        /// at every index of uploadFiles. The request carries the current user number and session
        /// token.
        /// </summary>
        public async UniTask<Api.ApiResultJson<Api.Kyc.Upload.Response>> UploadKycAsync(string userName, string country, string address1, string address2, string birth, List<int> uploadFileTypes, List<string> uploadFiles)
        {
            var datas = new List<Api.BinaryData>();
            if (uploadFiles != null)
            {
                for (var i = 0; i < uploadFiles.Count; i++)
                {
                    MimeTypes.MimeTypeMap.TryGetMimeType(uploadFiles[i], out var mimeType);
                    var data = await File.ReadAllBytesAsync(uploadFiles[i]);
                    datas.Add(new Api.BinaryData(_keyImageTypeNames[uploadFileTypes[i]],
                        data,
                        _keyImageTypeNames[uploadFileTypes[i]] + Path.GetExtension(uploadFiles[i]), mimeType));
                }
            }

            var apiResultJson = await Api.Kyc.Upload.PostAsync(AccountManager.Instance.GetUserNo().ToString(), AccountManager.Instance.GetSessionToken(),
                userName, country,
                address1, address2,
                birth,
                datas.ToArray(), true, true);
            return apiResultJson;
        }

        public async UniTask<Api.ApiResultJson<Api.Image.ClubLogoImageUpload.Response>> ClubLogoUploadAsync(byte[] data)
        {
            // Sent as JPEG under the field "file", with the user number and session token.
            var resp = await Api.Image.ClubLogoImageUpload.PostAsync(AccountManager.Instance.GetUserNo().ToString(),
                AccountManager.Instance.GetSessionToken(),
                new Api.BinaryData("file", data, "club_logo.jpg", "image/jpg"), true, true);

            return resp;
        }
        public async UniTask<Api.ApiResultJson<Api.Image.ClubCoverImageUpload.Response>> ClubCoverUploadAsync(byte[] data)
        {
            var resp = await Api.Image.ClubCoverImageUpload.PostAsync(AccountManager.Instance.GetUserNo().ToString(),
                AccountManager.Instance.GetSessionToken(),
                new Api.BinaryData("file", data, "club_cover.jpg", "image/jpg"), true, true);

            return resp;
        }

        public async UniTask<Api.ApiResultJson<Api.Image.AvatarImageUpload.Response>> AvatarImageUploadAsync(DeviceGalleryImage._e_type type, byte[] data)
        {
            // user_avatar is sent with kind 1 and user_nft with kind 2; any other type returns
            // null and sends no request.
            switch (type)
            {
                case DeviceGalleryImage._e_type.user_avatar:
                    return await Api.Image.AvatarImageUpload.PostAsync(AccountManager.Instance.GetUserNo().ToString(),
                        AccountManager.Instance.GetSessionToken(),
                        1, new Api.BinaryData("file", data, "avatar_custom.jpg", "image/jpg"), true, true);
                case DeviceGalleryImage._e_type.user_nft:
                    return await Api.Image.AvatarImageUpload.PostAsync(AccountManager.Instance.GetUserNo().ToString(),
                        AccountManager.Instance.GetSessionToken(),
                        2, new Api.BinaryData("file", data, "avatar_nft.jpg", "image/jpg"), true, true);
                default:
                    return null;
            }
        }
        public async UniTaskVoid MaintenanceInfoAsync()
        {
            // Success clears the maintenance flag and copies the window and message from the
            // response; a failure leaves all four values unchanged.
            var apiResultJson = await Api.Conf.MaintenanceInfo.PostAsync();
            if (!(apiResultJson.IsDone && apiResultJson.Resp.result.Equals(0))) return;
            MaintenanceYn = 0;
            MaintenanceStart = apiResultJson.Resp.m_start;
            MaintenanceEnd = apiResultJson.Resp.m_end;
            MaintenanceMsg = apiResultJson.Resp.m_msg;
        }
        #endregion
        #endregion
    }
}
