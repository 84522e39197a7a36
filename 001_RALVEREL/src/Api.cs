/*
 * Client HTTP layer: domain tables, request and response types, and result objects that classify a
 * finished UnityWebRequest. Each endpoint is a static class whose PostAsync builds a private
 * Request and passes it to PostJsonAsync, PostFormAsync or PostTextureAsync. The Request names a
 * DomainType, PathType and CertType, and RequestBase.ToUri resolves these through the shared
 * Domains instance. ApiDomains selects slot 0 or 1 of each address pair with one persisted flag,
 * so inverting it moves the APIs, public key and external URL together. The ApiResult classes
 * reset, then check the request step by step, leaving ErrorType None only when every check passes.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Microsoft.Win32;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using Util;

namespace RALVEREL
{
    public static partial class Api
    {
        private const int MaxRequestTryCount = 3;
        /// <summary>
        /// Selects which certificate handler AddCert installs. None leaves the request's existing
        /// handler untouched, and the Request classes use it for ClientIp, ClientInfo, LSInfo and
        /// ShortLinks.
        /// </summary>
        public enum CertType
        {
            None,
            PassWithPublicKey,
            PassWithPublicKeyAkamai,
        };

        /// <summary>
        /// Resolved by ApiDomains.GetDomain. Api and ApiV2 depend on both the current site and the
        /// slot flag, Akamai only on the current site, and FirebaseDynamicLinks on neither.
        /// </summary>
        public enum DomainType
        {
            Api,
            ApiV2,
            FirebaseDynamicLinks,
            Akamai,
        }
        /// <summary>
        /// Outcome codes of the ApiResult classes in three bands: 0 to 2 when there is nothing to
        /// inspect, 10 to 13 mirroring UnityWebRequest.Result, and 21 upward for body problems.
        /// IsDone is true only for None, so any other member means failure.
        /// </summary>
        public enum ErrorType
        {
            None,
            // UnityWebRequest 없음
            EmptyUrl,
            EmptyRequest,
            // UnityWebRequest.Result
            Net_InProgress = 10,
            Net_ConnectionError,
            Net_ProtocolError,
            Net_DataProcessingError,
            // DownloadHandler
            Resp_NullDownloadHandler = 21,
            Resp_EmptyDownloadHandlerText,
            Resp_EmptyDownloadHandlerData,
            Resp_EmptyDownloadBytes,
            Resp_NotDownloadHandlerTexture,
            Resp_LoadedTextureIsNotAssigned,
            Resp_FailedToLoadTexture,
            Resp_NullResponse,
            Resp_ExceptionOnDeserialization,
            Resp_InvalidResult,
        }
        /// <summary>
        /// ToPath matches these by name, so their order here need not follow the switch. Reordering
        /// changes only the underlying integer of each member.
        /// </summary>
        public enum PathType
        {
            Conf,
            BI,
            ClientIp,
            ClientLog,
            Image,
            Get,
            ContactUs,
            Kyc,
            Register,
            ForgotPw,
            AkamaiConfig,
            AkamaiImage,
            AkamaiCsv,
            AkamaiAssetbundle,
            ShortLinks,
        }
        /// <summary>
        /// Created once when Api is initialised and never replaced; every RequestBase.ToUri call
        /// and OpenBrowser read it.
        /// </summary>
        public static ApiDomains Domains { get; } = new ApiDomains();

        // 첨부파일 정보를 담기 위한 클래스 추가
        public class BinaryData
        {
            public string FieldName;
            public byte[] Data;
            public string FileName;
            public string MimeType;

            public BinaryData(string fieldName, byte[] data, string fileName, string mimeType)
            {
                this.FieldName = fieldName;
                this.Data = data;
                this.FileName = fileName;
                this.MimeType = mimeType;
            }
        }

        /// <summary>
        /// Holds every server address per site plus the persisted flag that picks slot 0 or slot 1
        /// of each two-entry set. The public key and the external URL follow the same index.
        /// </summary>
        public class ApiDomains
        {
            /// <summary>
            /// False means slot 0 everywhere and true means slot 1. It is assigned only in Init, so
            /// every slot-selecting property below depends on Init having run.
            /// </summary>
            private PlayerPrefsBool _dsaUse;
            /// <summary>
            /// Only CheckLive and Live are added. App.CurrentSiteType must be one of them, because
            /// the Dictionary indexer throws KeyNotFoundException for any other key.
            /// </summary>
            private Dictionary<SiteType, ApiDomainGroup> _tables;
            /// <summary>
            /// Two strings in the same slot order as the address arrays, read through PublicKey.
            /// </summary>
            private string[] _publicKeys;
            /// <summary>
            /// Holds no entries until SetExternalUrls replaces it with a two-entry array.
            /// </summary>
            private ApiDomainArray _externalWebUrls;
            private readonly ApiDomain _firebaseDynamicLinks;

            public readonly string PublicKeyAkamai;

            /// <summary>
            /// False gives first_domain and true gives second_domain, matching slot 0 and slot 1.
            /// </summary>
            public _e_domain CurrentType { get => (!_dsaUse.Value) ? _e_domain.first_domain : _e_domain.second_domain; }
            /// <summary>
            /// For example, with CurrentSiteType Live and the flag true, this is the second entry
            /// of the Live group's WebApiV1s.
            /// </summary>
            public ApiDomain WebApi => _tables[App.CurrentSiteType].WebApiV1s[_dsaUse.Value ? 1 : 0];
            public ApiDomain WebApiV2 => _tables[App.CurrentSiteType].WebApiV2s[_dsaUse.Value ? 1 : 0];
            /// <summary>
            /// Has a single address per site, so the flag does not affect it; only CurrentSiteType
            /// selects it.
            /// </summary>
            public ApiDomain Akamai => _tables[App.CurrentSiteType].Akamai;
            public ApiDomain ExternalWebUrl => _externalWebUrls[_dsaUse.Value ? 1 : 0];
            public ApiDomain FirebaseDynamicLinks => _firebaseDynamicLinks;
            /// <summary>
            /// The Akamai domain's string form followed by /apk, rebuilt on each read so it tracks
            /// the current site and any ChangeToHttpAkamaiUrl call.
            /// </summary>
            public string AkamaiApk => $"{Akamai.ToString()}/apk";
            public string PublicKey => _publicKeys[_dsaUse.Value ? 1 : 0];
            /// <summary>
            /// Reads the user's default http handler ProgId from UserChoice, then that ProgId's
            /// shell\open\command default value, and returns the text between its first two double
            /// quotes. For example, a command of "C:\B\b.exe" -- "%1" gives start 1 and end 11, so
            /// the result is C:\B\b.exe. Each failure throws into the catch below.
            /// </summary>
            public string DefaultBrowserPath
            {
                get
                {
                    try
                    {
                        using (RegistryKey userChoiceKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                                   @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice"))
                        {
                            if (userChoiceKey == null)
                            {
                                throw new Exception("Unable to retrieve default browser information.");
                            }

                            object progIdValue = userChoiceKey.GetValue("Progid");
                            if (progIdValue == null)
                            {
                                throw new Exception("Unable to retrieve default browser information.");
                            }

                            using (RegistryKey browserPathKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(progIdValue + @"\shell\open\command"))
                            {
                                if (browserPathKey == null)
                                {
                                    throw new Exception("Unable to retrieve default browser information.");
                                }

                                object pathValue = browserPathKey.GetValue(null);
                                if (pathValue == null)
                                {
                                    throw new Exception("Unable to retrieve default browser information.");
                                }

                                string path = pathValue.ToString();
                                // With no quote, IndexOf gives -1, so start is 0 and the check
                                // below rejects it. With only one quote, end is -1 and is rejected
                                // the same way.
                                int start = path.IndexOf("\"") + 1;
                                int end = path.IndexOf("\"", start);

                                if (start <= 0 || end <= 0)
                                {
                                    throw new Exception("Unable to retrieve default browser information.");
                                }

                                return path.Substring(start, end - start);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure above is logged under one tag and reaches callers as an
                        // empty string, never as an exception.
                        HSDebug.ErrLog("snsLogin", $"An error occurred: {ex.Message}");
                        return string.Empty;
                    }
                }
            }

            /// <summary>
            /// Builds both site tables and applies the GAME_SERVER override. It then sets the key
            /// strings, the external URL array and the Firebase domain, and calls Init last.
            /// </summary>
            public ApiDomains()
            {
                Dictionary<SiteType, ApiDomainGroup> tables = new Dictionary<SiteType, ApiDomainGroup>();
                tables.Add(SiteType.CheckLive, new ApiDomainGroup(
                    new string[]
                    {
                        "https://api-check.service.example",
                        "https://api-check.service-sys.example"
                    },
                    new string[]
                    {
                        "https://api2-check.service.example",
                        "https://api2-check.service-sys.example"
                    },
                    "https://image-qa.service.example/1check"
                ));
                tables.Add(SiteType.Live, new ApiDomainGroup(
                    new string[]
                    {
                        "https://api.service.example",
                        "https://api.service-sys.example",
                    },
                    new string[]
                    {
                        "https://api2.service.example",
                        "https://api2.service-sys.example",
                    },
                    "https://image.service.example"
                ));
                // GAME_SERVER (e.g. http://127.0.0.1:5080) points every WebApi, WebApiV2 and Akamai
                // address of every table at that one server; without it the addresses above stay.
                string gameServer = Environment.GetEnvironmentVariable("GAME_SERVER");
                if (!string.IsNullOrEmpty(gameServer))
                {
                    // The keys are copied into a new list so the loop does not enumerate the
                    // dictionary it writes to. Both slots receive the same server, so the flag no
                    // longer changes the WebApi or WebApiV2 address for a group built here.
                    foreach (SiteType siteType in new List<SiteType>(tables.Keys))
                        tables[siteType] = new ApiDomainGroup(new string[] { gameServer, gameServer }, new string[] { gameServer, gameServer }, gameServer);
                }
                _tables = tables;
                // Index 0 and 1 correspond to the flag slots read by PublicKey.
                _publicKeys = new string[]
                {
                    "3082010A0282010100D3102F81648FC57C8489AC201969994B9B316F3083177511429DCBB7C5D5F4CC191CB431A24802E271F6007ABA216D190F2451540F0ABA3EDED7F1C9320E6D61D5659885AAFD551F8263B3551008A125074EB995922634AA7112D94F174A3DDB3D2A4C6266B9F5135CF882C74B76DA0DD8A6298D5486A9BE7039B720C678D51C13983FF27FED989874E8A641326B0AA01D7EC0F3364C34E3354AEF5439874B020FB226396BD94B3877E8DF855BA39C2932D5973F5F1D27B016309627F3A80ABE34B6B69E56E4B9EBC44B25EAB6846301E9E01F7C4218B6510D0351BF870E24F5C8C3680A76483E2839AA295D05839FF1D62091D69AE519EDBFB6A813AA35B5E50203010001",
                    "041938134C5119A27A0D4F3EB5BF0F0F1F390F550EFE0CE0D509E7C59CA2F8488763D1B3EF6E6F8E75F8F2E7AB9E1B567897975D50C1C95082A54A2D096BE17BCB",
                };
                _externalWebUrls = new ApiDomainArray(new string[] { });
                _firebaseDynamicLinks = new ApiDomain("https://firebasedynamiclinks.googleapis.com");
                PublicKeyAkamai = "3082010A0282010100CB66106ABA958A4DCD30B7E2522A4111BD881B7AE952710D3E65DB87532BD99E790F284B3C03E3AACB74E6B72A058C5BD8874296031D31063EEEFF1FE21586C47D6416C5FBF58BF8E10FDFC1B7A0F62FDB6583EA54DF94A883196F1268006E6598B24C39719856685EFAA8C9571787D9D38416E892B637C8B7CFDB7D57581E0173786159427F1EFBC3F488F57B8744DE5A7AAE13F0F1BA5961F93610F2C4E79BE932E77F39ED9E4705AE80F24A765890F5208408DF4A5DAD267F18BA347C474ADF33AE6687442C0D7CB51026923C538E8C4F557E36B7DE1A9935462BFE65A4B0554879CD44BDB84AE19A267007BB33E9A782D403A76461CB4475468374F159C90203010001";
                // Must stay after the fields above: until Init runs, _dsaUse is null and every
                // slot-selecting property would fail on it.
                Init();
            }

            /// <summary>
            /// Replaces _dsaUse with a new PlayerPrefsBool whose default is false. The key is
            /// passed as a delegate, so GetPlayerPrevHead is called whenever PlayerPrefsBool
            /// invokes it, not here.
            /// </summary>
            public void Init()
            {
                _dsaUse = new PlayerPrefsBool(() =>
                {
                    return (GlobalFunction.GetPlayerPrevHead() + "PP_API_DSA_FIRST_USE");
                }, false);
            }

            /// <summary>
            /// Flips the slot for WebApi, WebApiV2, ExternalWebUrl and PublicKey at once.
            /// Persisting the change is a separate SaveState call.
            /// </summary>
            public void InvertDsaFlag()
            {
                _dsaUse.Invert();
            }

            /// <summary>
            /// Calls Save on the flag. It is independent of InvertDsaFlag, so a flip can be kept in
            /// memory without being written.
            /// </summary>
            public void SaveState()
            {
                _dsaUse.Save();
            }

            /// <summary>
            /// Switches the app to CheckLive and overwrites only slot 0 of its V1 and V2 arrays.
            /// The new URLs apply while the flag is false, and slot 1 keeps its constructor value.
            /// </summary>
            public void ToCheckLive(string url1, string url2)
            {
                App.CurrentSiteType = SiteType.CheckLive;
                _tables[SiteType.CheckLive].WebApiV1s[0] = new ApiDomain(url1);
                _tables[SiteType.CheckLive].WebApiV2s[0] = new ApiDomain(url2);
            }

            /// <summary>
            /// Replaces both external URLs, in slot order, and starts their lookups without
            /// awaiting them. Forget makes the method return before any lookup finishes.
            /// </summary>
            public void SetExternalUrls(string url1, string url2)
            {
                _externalWebUrls = new ApiDomainArray(new string[]
                {
                    url1,
                    url2,
                });
                _externalWebUrls.LookUpAllAsync().Forget();
            }

            /// <summary>
            /// Changes only the current site's Akamai domain; the other site's group keeps its
            /// scheme.
            /// </summary>
            public void ChangeToHttpAkamaiUrl()
            {
                _tables[App.CurrentSiteType].Akamai.ChangeToHttp();
            }

            /// <summary>
            /// Looks up the current site's group first, then the Firebase domain, one after the
            /// other. The other site's group and the external URLs are not looked up here.
            /// </summary>
            public async UniTask LookUpAllAsync()
            {
                await _tables[App.CurrentSiteType].LookUpAllAsync();
                await _firebaseDynamicLinks.LookUpAsync();
            }

            /// <summary>
            /// Calls LookUpAsync on whatever GetDomain returns, so domainType must be one of the
            /// four cases there.
            /// </summary>
            public async UniTask<bool> LookUpAsync(DomainType domainType)
            {
                return await GetDomain(domainType).LookUpAsync();
            }

            /// <summary>
            /// Goes through the properties above, so Api and ApiV2 reflect the site and flag at the
            /// moment of the call. A value outside the four cases returns null.
            /// </summary>
            public ApiDomain GetDomain(DomainType domainType)
            {
                switch (domainType)
                {
                    case DomainType.Api: return WebApi;
                    case DomainType.ApiV2: return WebApiV2;
                    case DomainType.FirebaseDynamicLinks: return FirebaseDynamicLinks;
                    case DomainType.Akamai: return Akamai;
                }

                return null;
            }
        }

        /// <summary>
        /// Shape shared by every request: the three abstract properties say where and with which
        /// certificate handler to send it. The [JsonIgnore] marks keep them and SendRum out of
        /// Newtonsoft's output, so a JSON body holds only endpoint fields such as p and
        /// app_version.
        /// </summary>
        public abstract class RequestBase
        {
            // 요청 제외 일괄 설정
            [JsonIgnore] public bool SendRum = true;

            // 요청별 도메인
            [JsonIgnore] public abstract DomainType DomainType { get; }

            // 요청별 경로
            [JsonIgnore] public abstract PathType PathType { get; }

            [JsonIgnore] public abstract CertType CertType { get; }

            /// <summary>
            /// Combines the domain's URI with the PathType segment. For example, DomainType.Api
            /// with PathType.Get gives the active WebApi address with /get appended.
            /// </summary>
            public virtual Uri ToUri()
            {
                Uri domainUri = DomainType.ToUri();
                // When the domain yields no URI, the method returns null instead of appending the
                // path.
                if (domainUri == null)
                {
                    return null;
                }

                return domainUri.Append(PathType.ToPath());
            }

            /// <summary>
            /// Names the enums rather than the address, for example "ApiV2/Conf", so the text stays
            /// the same whichever site or slot is active.
            /// </summary>
            public virtual string ToString_Short()
            {
                return DomainType.ToString() + "/" + PathType.ToString();
            }
        }

        /// <summary>
        /// Requests sent as form data. Subclasses start from the empty WWWForm returned here, and
        /// only fields their ToForm adds are sent, whatever other properties the class has.
        /// </summary>
        public abstract class FormRequestBase : RequestBase
        {
            public virtual WWWForm ToForm()
            {
                return new WWWForm();
            }
        }

        /// <summary>
        /// Requests sent as a JSON body built from the object's own public properties.
        /// </summary>
        public abstract class JsonRequestBase : RequestBase
        {
            /// <summary>
            /// Newtonsoft also writes public expression-bodied properties such as p =&gt; 1. A
            /// failure is logged and gives an empty string rather than an exception.
            /// </summary>
            public virtual string Serialize()
            {
                try
                {
                    return JsonConvert.SerializeObject(this);
                }
                catch (Exception e)
                {
                    HSDebug.ErrLog("api_req : Serialization Failed", e.Message);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Empty base that every response derives from; ApiResultJson accepts any subclass as
        /// TResp.
        /// </summary>
        public class ResponseBase
        {
        }

        public class ResponseWithResult : ResponseBase
        {
            /// <summary>
            /// Starts at -1, so a reply without a result field keeps -1 and can be told apart from
            /// a server value of 0.
            /// </summary>
            public int result { get; set; } = -1;
        }

        /// <summary>
        /// Fields common to every result kind. Subclasses set them in Update, and IsDone depends
        /// only on ErrorType.
        /// </summary>
        public abstract class ApiResult
        {
            public ErrorType ErrorType { get; protected set; }
            public string Url { get; protected set; }
            public UnityWebRequest.Result Result { get; protected set; }
            public string Error { get; protected set; }
            public bool IsDone => ErrorType == ErrorType.None;
            /// <summary>
            /// Stays 0 when Update stops before reading the request, meaning no status was read.
            /// </summary>
            public long ResponseCode { get; protected set; }
        }

        /// <summary>
        /// Outcome of a JSON request. Update clears all state first, so calling it again on the
        /// same instance never leaves an earlier response, error or status behind.
        /// </summary>
        public class ApiResultJson<TResp> : ApiResult where TResp : ResponseBase
        {
            public string DownloadHandlerText { get; protected set; }
            public TResp Resp { get; protected set; }

            public void Update(Uri uri, UnityWebRequest www)
            {
                //RefreshState
                Url = uri.ToString();
                // ErrorType starts at None here, so only the checks below can leave an error. Resp
                // goes back to default, which is null for a reference TResp.
                ErrorType = ErrorType.None;
                Result = UnityWebRequest.Result.InProgress;
                Error = string.Empty;
                DownloadHandlerText = string.Empty;
                Resp = default;
                ResponseCode = 0;
                //IsDone
                if (string.IsNullOrWhiteSpace(Url))
                {
                    // Url is the string form of uri, and a whitespace-only value counts as empty.
                    ErrorType = ErrorType.EmptyUrl;
                    Error = "Empty Url";
                    return;
                }

                if (www == null)
                {
                    ErrorType = ErrorType.EmptyRequest;
                    Error = "Request is null";
                    return;
                }

                //IsDone
                Result = www.result;
                // ResponseCode is stored before the switch, so a protocol error keeps the HTTP
                // status, for example 404 together with Net_ProtocolError.
                ResponseCode = www.responseCode;
                switch (www.result)
                {
                    case UnityWebRequest.Result.InProgress:
                        ErrorType = ErrorType.Net_InProgress;
                        Error = www.error;
                        return;
                    case UnityWebRequest.Result.ConnectionError:
                        ErrorType = ErrorType.Net_ConnectionError;
                        Error = www.error;
                        return;
                    case UnityWebRequest.Result.ProtocolError:
                        ErrorType = ErrorType.Net_ProtocolError;
                        Error = www.error;
                        return;
                    case UnityWebRequest.Result.DataProcessingError:
                        ErrorType = ErrorType.Net_DataProcessingError;
                        Error = www.error;
                        return;
                }

                //IsDone
                if (www.downloadHandler == null)
                {
                    // A null handler leaves DownloadHandlerText empty, so ToString returns this
                    // message.
                    ErrorType = ErrorType.Resp_NullDownloadHandler;
                    Error = "DownloadHandler is null";
                    return;
                }

                //IsDone
                if (string.IsNullOrWhiteSpace(www.downloadHandler.text))
                {
                    // Whitespace-only text counts as empty, so a body of spaces never reaches the
                    // deserializer.
                    ErrorType = ErrorType.Resp_EmptyDownloadHandlerText;
                    Error = "DownloadHandler has empty text";
                    return;
                }

                //일단 ok
                try
                {
                    DownloadHandlerText = www.downloadHandler.text;
                    // A body of the JSON literal null deserializes to null and is reported just
                    // below, while invalid JSON throws into the catch. The value of result is not
                    // examined, so a reply with any result code ends with ErrorType None.
                    Resp = JsonConvert.DeserializeObject<TResp>(DownloadHandlerText);
                    if (Resp == null)
                    {
                        ErrorType = ErrorType.Resp_NullResponse;
                        Error = "Deserialized Response is null";
                        return;
                    }

                    ErrorType = ErrorType.None;
                }
                catch (Exception e)
                {
                    ErrorType = ErrorType.Resp_ExceptionOnDeserialization;
                    // The full exception text, stack included, becomes Error and therefore what
                    // ToString returns. DownloadHandlerText still holds the body that failed.
                    Error = e.ToString();
                }
            }

            /// <summary>
            /// Error wins over the body. On success this is the raw response text, not the
            /// deserialized object.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrWhiteSpace(Error))
                {
                    return Error;
                }

                return DownloadHandlerText;
            }
        }

        /// <summary>
        /// Runs the same request and handler checks as ApiResultJson without deserializing, so any
        /// non-blank body after Success ends with ErrorType None. There is no empty-URL check, and
        /// the reset sets ErrorType to Net_InProgress instead of None.
        /// </summary>
        public class ApiResultText : ApiResult
        {
            public string DownloadHandlerText { get; protected set; }

            public void Update(Uri uri, UnityWebRequest www)
            {
                Url = uri.ToString();
                ErrorType = ErrorType.Net_InProgress;
                Result = UnityWebRequest.Result.InProgress;
                Error = string.Empty;
                DownloadHandlerText = string.Empty;
                ResponseCode = 0;
                if (www == null)
                {
                    ErrorType = ErrorType.EmptyRequest;
                    Error = "Request is null";
                    return;
                }

                Result = www.result;
                // As in ApiResultJson, the status code is kept even when the switch below returns
                // on an error.
                ResponseCode = www.responseCode;
                switch (www.result)
                {
                    case UnityWebRequest.Result.InProgress:
                        ErrorType = ErrorType.Net_InProgress;
                        Error = www.error;
                        return;
                    case UnityWebRequest.Result.ConnectionError:
                        ErrorType = ErrorType.Net_ConnectionError;
                        Error = www.error;
                        return;
                    case UnityWebRequest.Result.ProtocolError:
                        ErrorType = ErrorType.Net_ProtocolError;
                        Error = www.error;
                        return;
                    case UnityWebRequest.Result.DataProcessingError:
                        ErrorType = ErrorType.Net_DataProcessingError;
                        Error = www.error;
                        return;
                }

                //IsDone
                if (www.downloadHandler == null)
                {
                    ErrorType = ErrorType.Resp_NullDownloadHandler;
                    Error = "DownloadHandler is null";
                    return;
                }

                //IsDone
                if (string.IsNullOrWhiteSpace(www.downloadHandler.text))
                {
                    ErrorType = ErrorType.Resp_EmptyDownloadHandlerText;
                    Error = "DownloadHandler has empty text";
                    return;
                }

                //일단 ok
                try
                {
                    // The text is stored as received; no parsing happens for this result kind.
                    DownloadHandlerText = www.downloadHandler.text;

                    ErrorType = ErrorType.None;
                }
                catch (Exception e)
                {
                    ErrorType = ErrorType.Resp_ExceptionOnDeserialization;
                    Error = e.ToString();
                }
            }

            /// <summary>
            /// Returns Error when set, otherwise the raw body, which is empty after any failed
            /// check.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrWhiteSpace(Error))
                {
                    return Error;
                }

                return DownloadHandlerText;
            }
        }

        /// <summary>
        /// Outcome of an image download. Each Update destroys the texture from the previous call,
        /// so a caller still holding that Tex has a destroyed object after the next Update.
        /// </summary>
        public class ApiResultTexture : ApiResult
        {
            public byte[] Data { get; protected set; }
            public ulong DownloadBytes { get; protected set; }
            public Texture2D Tex { get; protected set; }

            public void Update(Uri url, UnityWebRequest www)
            {
                Url = url.ToString();
                ErrorType = ErrorType.Net_InProgress;
                Result = UnityWebRequest.Result.InProgress;
                Error = string.Empty;
                Data = null;
                DownloadBytes = 0;
                // DestroyImmediate frees the earlier texture at once rather than at the end of the
                // frame, which makes the instance the owner of every texture it stores.
                if (Tex.IsAssigned())
                {
                    UnityEngine.Object.DestroyImmediate(Tex);
                }

                Tex = null;
                ResponseCode = 0;
                if (www == null)
                {
                    ErrorType = ErrorType.EmptyRequest;
                    Error = "Request is null";
                    return;
                }

                Result = www.result;
                ResponseCode = www.responseCode;
                switch (www.result)
                {
                    case UnityWebRequest.Result.InProgress:
                        ErrorType = ErrorType.Net_InProgress;
                        Error = "Request is in progressing";
                        return;
                    case UnityWebRequest.Result.ConnectionError:
                        ErrorType = ErrorType.Net_ConnectionError;
                        Error = Result.ToString() + "/" + www.error;
                        return;
                    case UnityWebRequest.Result.ProtocolError:
                        ErrorType = ErrorType.Net_ProtocolError;
                        Error = Result.ToString() + "/" + www.error;
                        return;
                    case UnityWebRequest.Result.DataProcessingError:
                        ErrorType = ErrorType.Net_DataProcessingError;
                        Error = Result.ToString() + "/" + www.error;
                        return;
                }

                //IsDone
                DownloadBytes = www.downloadedBytes;
                // downloadedBytes is unsigned, so this tests for exactly 0. It fails before the
                // handler is checked, so an empty download reports Resp_EmptyDownloadBytes even
                // when the handler is missing.
                if (DownloadBytes <= 0)
                {
                    ErrorType = ErrorType.Resp_EmptyDownloadBytes;
                    Error = "DownloadBytes is 0";
                    return;
                }

                //IsDone
                if (www.downloadHandler == null)
                {
                    ErrorType = ErrorType.Resp_NullDownloadHandler;
                    Error = "DownloadHandler is null";
                    return;
                }

                //IsDone
                Data = www.downloadHandler.data;
                // Data stays assigned even when a later check fails, so the raw bytes of a
                // non-texture response remain readable.
                if (Data == null || Data.Length == 0)
                {
                    ErrorType = ErrorType.Resp_EmptyDownloadHandlerData;
                    Error = "DownloadHandler has empty data";
                    return;
                }

                //IsDone
                if (www.downloadHandler is not DownloadHandlerTexture downloadHandler)
                {
                    // Only a DownloadHandlerTexture can yield Tex. Any other handler fails here
                    // even when the bytes are a valid image.
                    ErrorType = ErrorType.Resp_NotDownloadHandlerTexture;
                    Error = "DownloadHandler is not DownloadHandlerTexture";
                    return;
                }

                //일단 ok
                try
                {
                    // Reading texture sits inside the try, so an exception from it becomes
                    // Resp_FailedToLoadTexture instead of leaving Update.
                    Tex = downloadHandler.texture;
                    if (!Tex.IsAssigned())
                    {
                        ErrorType = ErrorType.Resp_LoadedTextureIsNotAssigned;
                        Error = "Loaded Texture is not assigned";
                        return;
                    }

                    ErrorType = ErrorType.None;
                }
                catch
                {
                    ErrorType = ErrorType.Resp_FailedToLoadTexture;
                    Error = "Failed To Load Texture";
                }
            }

            /// <summary>
            /// With no error this returns the URL rather than a body, since the payload is the
            /// texture.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrWhiteSpace(Error))
                {
                    return Error;
                }

                return Url;
            }
        }

        /// <summary>
        /// One row of ReferAFriendRewardInfo.Response.list; the two names default to empty when
        /// absent.
        /// </summary>
        public class ReferAFriendInfo
        {
            public int num { get; set; }
            public string ticket_nm { get; set; } = string.Empty;
            public int ticket_cnt { get; set; }
            public string gift_nm { get; set; } = string.Empty;
            public int gift_price { get; set; }

            public override string ToString()
            {
                // All five fields on one line, for example num 2, ticket_nm A, ticket_cnt 5,
                // gift_nm B and gift_price 100 give "num:2 ticket_nm:A ticket_cnt:5 gift_nm:B
                // gift_price:100".
                return string.Format($"num:{num} ticket_nm:{ticket_nm} ticket_cnt:{ticket_cnt} gift_nm:{gift_nm} gift_price:{gift_price}");
            }
        }
        /// <summary>
        /// One row of ClubMembershipInfoList.Response.list; fields missing from the JSON read as 0.
        /// </summary>
        public class ClubMembershipInfo
        {
            public int lv { get; set; }
            public int jewel { get; set; }
            public int member { get; set; }
            public int day { get; set; }
        }

        /// <summary>
        /// One row of BrandInfoList.Response.list. size_byte starts at -1 so an absent size differs
        /// from a size of 0.
        /// </summary>
        public class BrandInfo
        {
            public string hash { get; set; } = string.Empty;
            public int size_byte { get; set; } = -1;
            public string filenm { get; set; } = string.Empty;
            public string filenm_cdn { get; set; } = string.Empty;
        }

        /// <summary>
        /// Row type of Conf.SendMembershipInfo.Response.list, named there as Api.SendMembershipInfo
        /// because the unqualified name would resolve to the enclosing static class. Each field is
        /// -1 when absent.
        /// </summary>
        public class SendMembershipInfo
        {
            public int grade { get; set; } = -1;
            public int day { get; set; } = -1;
            public int jewel { get; set; } = -1;
            public int gp_no { get; set; } = -1;
        }

        #region Get
        /// <summary>
        /// Posts a user_id as JSON to PathType.Get on the Api domain with
        /// CertType.PassWithPublicKey. The body carries p, fixed at 1, along with user_id and
        /// app_version.
        /// </summary>
        public class GetProfileNft
        {
            public static UniTask<ApiResultJson<Response>> PostAsync(string user_id, bool showLoading = false, bool logOnFailed = true)
            {
                return PostJsonAsync<Request, Response>(new Request(user_id), showLoading, logOnFailed);
            }

            class Request : JsonRequestBase
            {
                public override DomainType DomainType => DomainType.Api;
                public override PathType PathType => PathType.Get;
                public int p => 1;
                public string user_id { get; set; } = string.Empty;
                /// <summary>
                /// The initializer runs when the Request is constructed, so the value is
                /// Application.version at that moment.
                /// </summary>
                public string app_version { get; set; } = Application.version; // 앱 버전
                public override CertType CertType => CertType.PassWithPublicKey;
                public Request(string user_id)
                {
                    this.user_id = user_id;
                }
            }

            /// <summary>
            /// Fields missing from the reply stay empty strings; price is kept as a string, not a
            /// number.
            /// </summary>
            public class Response : ResponseWithResult
            {
                public string name { get; set; } = string.Empty;
                public string image_url { get; set; } = string.Empty;
                public string permalink { get; set; } = string.Empty;
                public string creator { get; set; } = string.Empty;
                public string owner { get; set; } = string.Empty;
                public string price { get; set; } = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Reply shape with result plus err, userid and idToken, each string empty when absent.
        /// </summary>
        public class SnsLoginResult : ResponseWithResult
        {
            public string err { get; set; } = string.Empty;
            public string userid { get; set; } = string.Empty;
            public string idToken { get; set; } = string.Empty;
        }

        #region Akamai
        public static class Akamai
        {
            public static class Image
            {
                /// <summary>
                /// dir and name become the folderName and fileName that Request.ToUri appends. The
                /// fixed true is passed as PostTextureAsync's second argument.
                /// </summary>
                public static UniTask<ApiResultTexture> PostAsync(string dir, string name)
                {
                    return PostTextureAsync(new Request(dir, name), true);
                }

                class Request : RequestBase
                {
                    public override DomainType DomainType => DomainType.Akamai;
                    public override PathType PathType => PathType.AkamaiImage;
                    public override CertType CertType => CertType.PassWithPublicKeyAkamai;
                    public string folderName { get; set; }
                    public string fileName { get; set; }
                    public Request(string folderName, string fileName)
                    {
                        this.folderName = folderName;
                        this.fileName = fileName;
                    }

                    /// <summary>
                    /// PathType.AkamaiImage adds no segment, so the address is the current site's
                    /// Akamai domain followed by folderName and fileName.
                    /// </summary>
                    public override Uri ToUri()
                    {
                        return base.ToUri().Append(folderName, fileName);
                    }
                }
            }
        }
        #endregion

        #region Bi
        public static class Bi
        {
            #region Send
            public static class Send
            {
                /// <summary>
                /// Passes neither showLoading nor logOnFailed, so PostJsonAsync's own defaults
                /// apply.
                /// </summary>
                public static UniTask<ApiResultJson<Response>> PostAsync(AnalyticsEvent analyticsEvent)
                {
                    return PostJsonAsync<Request, Response>(new Request(analyticsEvent));
                }

                class Request : JsonRequestBase
                {
                    /// <summary>
                    /// Goes to the ApiV2 domain's /bi path with CertType.PassWithPublicKey.
                    /// </summary>
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override PathType PathType => PathType.BI;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public AnalyticsEvent loadData { get; set; }
                    public Request(AnalyticsEvent loadData)
                    {
                        this.loadData = loadData;
                    }

                    /// <summary>
                    /// Overrides the base so the body is the event itself, not an object wrapping
                    /// it under loadData. Unlike the base it has no try/catch, so a serialization
                    /// exception reaches the caller.
                    /// </summary>
                    public override string Serialize()
                    {
                        return JsonConvert.SerializeObject(loadData);
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion
        }
        #endregion

        #region ClientIp
        public static class ClientIp
        {
            #region LocationInfo
            /// <summary>
            /// JSON post whose only serialized field is p = 6. CertType.None leaves the certificate
            /// handler as it is.
            /// </summary>
            public static class LocationInfo
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(bool showLoading = false, bool logOnFailed = true)
                {
                    return PostJsonAsync<Request, Response>(new Request(), showLoading, logOnFailed);
                }

                class Request : JsonRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.ClientIp;
                    public int p => 6;
                    public override CertType CertType => CertType.None;
                }

                /// <summary>
                /// Location values arrive as strings, latitude and longitude included, and stay
                /// empty when absent.
                /// </summary>
                public class Response : ResponseWithResult
                {
                    public string country { get; set; } = string.Empty;
                    public string country_nm { get; set; } = string.Empty;
                    public string subdivision { get; set; } = string.Empty;
                    public string subdivision_cd { get; set; } = string.Empty;
                    public string state { get; set; } = string.Empty;
                    public string latitude { get; set; } = string.Empty;
                    public string longitude { get; set; } = string.Empty;
                }
            }
            #endregion

            #region SaveIp
            /// <summary>
            /// Shares PathType.ClientIp with LocationInfo and differs by p = 7. user_no is a long
            /// here, while the form requests take it as a string.
            /// </summary>
            public static class SaveIp
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(long user_no, string otp_login_session_key, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostJsonAsync<Request, Response>(new Request(user_no, otp_login_session_key), showLoading, logOnFailed);
                }

                class Request : JsonRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.ClientIp;
                    public override CertType CertType => CertType.None;
                    public int p => 7;
                    public long user_no { get; set; }
                    public string otp_login_session_key { get; set; } = string.Empty;
                    public string app_version { get; set; } = Application.version;	// 앱 버전
                    public Request(long user_no, string otp_login_session_key)
                    {
                        this.user_no = user_no;
                        this.otp_login_session_key = otp_login_session_key;
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion
        }
        #endregion
        #region ClientLog
        public static class ClientLog
        {
            #region SendLog
            /// <summary>
            /// Form post to PathType.ClientLog with uno, json, logtype and app_version. No p field
            /// is sent because ToForm never adds one.
            /// </summary>
            public static class SendLog
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string uno, string json, int logtype, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(uno, json, logtype), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.ClientLog;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public string uno { get; private set; }
                    public string json { get; private set; }
                    public int logtype { get; private set; }
                    public string app_version { get; set; } = Application.version;          // 앱 버전

                    public Request(string uno, string json, int logtype)
                    {
                        this.uno = uno;
                        this.json = json;
                        this.logtype = logtype;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("uno", uno);
                        form.AddField("json", json);
                        // The int overload of AddField writes logtype as its decimal text, for
                        // example 3 as "3".
                        form.AddField("logtype", logtype);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion

            #region SubscriptionHistory
            /// <summary>
            /// Form post to the same ClientLog path as SendLog, told apart by p = 2 and a string
            /// logtype.
            /// </summary>
            public static class SubscriptionHistory
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string platform, string logtype, string guid, string uno, string productid, string orderid, string token, string token_before, string log, string expdt_str, string key, string err_str, int seq, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(platform, logtype, guid, uno, productid, orderid, token, token_before, log, expdt_str, key, err_str, seq), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.ClientLog;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 2;
                    public string platform { get; private set; }
                    public string logtype { get; private set; }
                    public string guid { get; private set; }
                    public string uno { get; private set; }
                    public string productid { get; private set; }
                    public string orderid { get; private set; }
                    public string token { get; private set; }
                    public string token_before { get; private set; }
                    public string log { get; private set; }
                    public string expdt_str { get; private set; }
                    public string key { get; private set; }
                    public string err_str { get; private set; }
                    public int seq { get; private set; }
                    public string app_version { get; set; } = Application.version;          // 앱 버전

                    public Request(string platform, string logtype, string guid, string uno, string productid, string orderid, string token, string token_before, string log, string expdt_str, string key, string err_str, int seq)
                    {
                        this.platform = platform;
                        this.logtype = logtype;
                        this.guid = guid;
                        this.uno = uno;
                        this.productid = productid;
                        this.orderid = orderid;
                        this.token = token;
                        this.token_before = token_before;
                        this.log = log;
                        this.expdt_str = expdt_str;
                        this.key = key;
                        this.err_str = err_str;
                        this.seq = seq;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        // p, platform, uno, seq and app_version use AddField directly, and the
                        // other ten string fields go through the SafeAddField extension. All are
                        // added in this fixed order.
                        form.SafeAddField("logtype", logtype);
                        form.AddField("platform", platform);
                        form.SafeAddField("guid", guid);
                        form.AddField("uno", uno);
                        form.SafeAddField("productid", productid);
                        form.SafeAddField("orderid", orderid);
                        form.SafeAddField("token", token);
                        form.SafeAddField("token_before", token_before);
                        form.SafeAddField("log", log);
                        form.SafeAddField("expdt_str", expdt_str);
                        form.SafeAddField("key", key);
                        form.SafeAddField("err_str", err_str);
                        form.AddField("seq", seq);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion
        }
        #endregion
        #region Conf
        /// <summary>
        /// Configuration and notice endpoints. All are on the ApiV2 domain's /conf path and differ
        /// by p: 1, 5, 7, 8, 9, 11, 13 and 14 below.
        /// </summary>
        public static class Conf
        {
            #region ClientInfo
            /// <summary>
            /// JSON post of p = 1, platform, cid, lang and app_version with CertType.None.
            /// </summary>
            public static class ClientInfo
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(int platform, string cid, int lang, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostJsonAsync<Request, Response>(new Request(platform, cid, lang), showLoading, logOnFailed);
                }

                class Request : JsonRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override PathType PathType => PathType.Conf;
                    public override CertType CertType => CertType.None;
                    public int p => 1;
                    public int platform { get; set; }
                    public string cid { get; set; } = string.Empty;
                    public int lang { get; set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(int platform, string cid, int lang)
                    {
                        this.platform = platform;
                        this.cid = cid;
                        this.lang = lang;
                    }
                }

                /// <summary>
                /// Configuration reply. shop_j, shop_m, shop_pm, m_yn, csv_v, v_brand and
                /// v_send_membership default to -1 to mark absence. cdn_ssl_yn and rum_yn default
                /// to true, so a reply lacking them counts as enabled. list and list2 stay null
                /// when absent.
                /// </summary>
                public class Response : ResponseWithResult
                {
                    public string v_recommand { get; set; } = string.Empty;
                    public string v_force { get; set; } = string.Empty;
                    public string v_check { get; set; } = string.Empty;
                    public string v_check_url { get; set; } = string.Empty;
                    public string v_check_url2 { get; set; } = string.Empty;
                    /// <summary>
                    /// The ls_* and client_ip fields are also returned, under the same names, by
                    /// LSInfo.Response.
                    /// </summary>
                    public bool ls_dns_yn { get; set; }
                    public string ls_ip { get; set; } = string.Empty;
                    public string ls_ip2 { get; set; } = string.Empty;
                    public int ls_port { get; set; }
                    public int alive_expire_ms { get; set; }
                    public int alive_send_ms { get; set; }
                    public bool turning_send { get; set; }
                    public int turning_send_ms { get; set; }
                    public int shop_j { get; set; } = -1;
                    public int shop_m { get; set; } = -1;
                    public int shop_pm { get; set; } = -1;
                    public bool redeem_yn { get; set; }
                    public int m_yn { get; set; } = -1;
                    public string m_start { get; set; } = string.Empty;
                    public string m_end { get; set; } = string.Empty;
                    public string m_msg { get; set; } = string.Empty;
                    public int rum_sec { get; set; }
                    public string country { get; set; } = string.Empty;
                    public string country_nm { get; set; } = string.Empty;
                    public string subdivision { get; set; } = string.Empty;
                    public string subdivision_cd { get; set; } = string.Empty;
                    public string state { get; set; } = string.Empty;
                    public string latitude { get; set; } = string.Empty;
                    public string longitude { get; set; } = string.Empty;
                    public string apk { get; set; } = string.Empty;
                    public int csv_v { get; set; } = -1;
                    public string csv_v2 { get; set; } = string.Empty;
                    public string csv { get; set; } = string.Empty;
                    public string web_url { get; set; } = string.Empty;
                    public string web_url2 { get; set; } = string.Empty;
                    public int v_brand { get; set; } = -1;
                    public int v_send_membership { get; set; } = -1;
                    public List<inapp.diamond> list { get; set; }
                    public List<inapp.subscription> list2 { get; set; }
                    public string client_ip { get; set; } = string.Empty;
                    public bool cdn_ssl_yn { get; set; } = true;
                    public bool rum_yn { get; set; } = true;
                }
            }
            #endregion

            #region SystemNoticeDetail
            /// <summary>
            /// Form post with p = 5, the notice number, language and app_version.
            /// </summary>
            public static class SystemNoticeDetail
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(int no, int language, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(no, language), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override PathType PathType => PathType.Conf;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 5;
                    public int no { get; set; }
                    public int language { get; set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(int no, int language)
                    {
                        this.no = no;
                        this.language = language;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("no", no);
                        form.AddField("language", language);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                /// <summary>
                /// img is a string and img_h an int that reads 0 when absent.
                /// </summary>
                public class Response : ResponseWithResult
                {
                    public string title { get; set; } = string.Empty;
                    public string notice { get; set; } = string.Empty;
                    public string img { get; set; } = string.Empty;
                    public int img_h { get; set; }
                }
            }
            #endregion

            #region ClubMembershipInfoList
            /// <summary>
            /// Form post with p = 7, platform and app_version.
            /// </summary>
            public static class ClubMembershipInfoList
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(int platform, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(platform), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override PathType PathType => PathType.Conf;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 7;
                    public int platform { get; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(int platform)
                    {
                        this.platform = platform;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("platform", platform);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    /// <summary>
                    /// Starts as an empty List, so a reply without list yields an empty list rather
                    /// than null, unlike BrandInfoList.
                    /// </summary>
                    public List<ClubMembershipInfo> list { get; set; } = new List<ClubMembershipInfo>();
                }
            }
            #endregion
            #region BrandInfoList
            /// <summary>
            /// Form post with p = 8, platform and app_version.
            /// </summary>
            public static class BrandInfoList
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(int platform, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(platform), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override PathType PathType => PathType.Conf;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 8;
                    public int platform { get; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(int platform)
                    {
                        this.platform = platform;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("platform", platform);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                /// <summary>
                /// list stays null when absent. csv_size of -1 and an empty csv_hash mark missing
                /// values.
                /// </summary>
                public class Response : ResponseWithResult
                {
                    public List<BrandInfo> list { get; set; }
                    public string csv { get; set; } = string.Empty;
                    public int csv_size { get; set; } = -1;
                    public string csv_hash { get; set; } = string.Empty;
                }
            }
            #endregion

            #region SendMembershipInfo
            /// <summary>
            /// The Request sends only p = 9: it has no constructor arguments, no app_version and no
            /// other form field.
            /// </summary>
            public static class SendMembershipInfo
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override PathType PathType => PathType.Conf;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 9;

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);

                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    /// <summary>
                    /// Qualified with Api. because SendMembershipInfo alone would name this
                    /// enclosing static class.
                    /// </summary>
                    public List<Api.SendMembershipInfo> list { get; set; }
                }
            }
            #endregion
            #region LSInfo
            /// <summary>
            /// Makes sure the ApiV2 domain resolves before asking for the ls_* settings.
            /// </summary>
            public static class LSInfo
            {
                public static async UniTask<ApiResultJson<Response>> PostAsync(bool showLoading = false, bool logOnFailed = true)
                {
                    Request request = new Request();
                    // Up to three lookups of the ApiV2 domain, waiting 200 ms after each failure;
                    // the post goes ahead even if none succeeds. For example, a failure then a
                    // success gives one 200 ms wait, and three failures give 600 ms of waiting
                    // before posting.
                    for (int i = 0; i < 3; ++i)
                    {
                        if (await Domains.GetDomain(request.DomainType).LookUpAsync())
                        {
                            break;
                        }

                        await UniTask.Delay(200);
                    }
                    return await PostJsonAsync<Request, Response>(request, showLoading, logOnFailed);
                }

                /// <summary>
                /// JSON body holds p = 11 and app_version. CertType.None, so no handler is
                /// installed.
                /// </summary>
                class Request : JsonRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override CertType CertType => CertType.None;
                    public override PathType PathType => PathType.Conf;
                    public int p => 11;
                    public string app_version { get; set; } = Application.version; // 앱 버전
                }

                public class Response : ResponseWithResult
                {
                    public bool ls_dns_yn { get; set; }
                    public string ls_ip { get; set; } = string.Empty;
                    public string ls_ip2 { get; set; } = string.Empty;
                    public int ls_port { get; set; }
                    public string client_ip { get; set; } = string.Empty;
                }
            }
            #endregion
            #region ReferAFriendRewardInfo
            /// <summary>
            /// Form post with p = 13 and app_version; list stays null when the reply omits it.
            /// </summary>
            public static class ReferAFriendRewardInfo
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override PathType PathType => PathType.Conf;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 13;
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public List<ReferAFriendInfo> list { get; set; }
                }
            }
            #endregion
            #region Maintenance
            /// <summary>
            /// Form post with p = 14 and app_version. The reply repeats ClientInfo's m_start, m_end
            /// and m_msg as strings, without m_yn.
            /// </summary>
            public static class MaintenanceInfo
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.ApiV2;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public override PathType PathType => PathType.Conf;
                    public int p => 14;
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public string m_start { get; set; } = string.Empty;
                    public string m_end { get; set; } = string.Empty;
                    public string m_msg { get; set; } = string.Empty;
                }
            }
            #endregion
        }
        #endregion

        #region ContactUs

        public static class ContactUs
        {
            #region Ask
            /// <summary>
            /// Form post to PathType.ContactUs on the Api domain. It adds key, email and content,
            /// one attachment through SafeAddBinaryData, then app_version.
            /// </summary>
            public static class Ask
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string key, string email, string content, BinaryData binaryData, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(key, email, content, binaryData), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.ContactUs;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public string key { get; set; }
                    public string email { get; set; }
                    public string content { get; set; }
                    public BinaryData binaryData { get; set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string key, string email, string content, BinaryData binaryData)
                    {
                        this.key = key;
                        this.email = email;
                        this.content = content;
                        this.binaryData = binaryData;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("key", key);
                        form.AddField("email", email);
                        form.AddField("content", content);
                        form.SafeAddBinaryData(binaryData);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion
        }
        #endregion

        #region FirebaseDynamicLinks

        public static class FirebaseDynamicLinks
        {
            #region ShortLinks
            /// <summary>
            /// Posts key and longDynamicLink as form fields to /v1/shortLinks on the
            /// FirebaseDynamicLinks domain, which does not depend on the flag or site.
            /// </summary>
            public static class ShortLinks
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string key, string longDynamicLink, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(key, longDynamicLink), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.FirebaseDynamicLinks;
                    public override PathType PathType => PathType.ShortLinks;
                    public override CertType CertType => CertType.None;
                    public string key { get; set; }
                    public string longDynamicLink { get; set; }

                    public Request(string key, string longDynamicLink)
                    {
                        this.key = key;
                        this.longDynamicLink = longDynamicLink;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("key", key);
                        form.AddField("longDynamicLink", longDynamicLink);
                        return form;
                    }
                }

                /// <summary>
                /// Derives from ResponseBase rather than ResponseWithResult, so there is no result
                /// field; shortLink stays empty when absent.
                /// </summary>
                public class Response : ResponseBase
                {
                    public string shortLink { get; set; } = string.Empty;
                }
            }
            #endregion
        }
        #endregion

        #region ForgotPw

        /// <summary>
        /// Password-reset and e-mail binding calls on the Api domain's /forgotpw path, told apart
        /// by p 4, 5 and 11.
        /// </summary>
        public static class ForgotPw
        {
            #region SendCodeToEmail
            public static class SendCodeToEmail
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string email, string key, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(email, key), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public override PathType PathType => PathType.ForgotPw;
                    public int p => 4;
                    public string email { get; }
                    public string key { get; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string email, string key)
                    {
                        this.email = email;
                        this.key = key;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("email", email);
                        form.AddField("key", key);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    /// <summary>
                    /// type stays empty when the reply omits it.
                    /// </summary>
                    public string type { get; set; } = string.Empty;
                }
            }
            #endregion

            #region ChangePassword
            public static class ChangePassword
            {
                /// <summary>
                /// The code argument is stored in the key property and sent as the form field key.
                /// </summary>
                public static UniTask<ApiResultJson<Response>> PostAsync(string email, string code, string pwd, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(email, code, pwd), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public override PathType PathType => PathType.ForgotPw;
                    public int p => 5;
                    public string email { get; }
                    public string key { get; }
                    public string pwd { get; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string email, string key, string pwd)
                    {
                        this.email = email;
                        this.key = key;
                        this.pwd = pwd;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("email", email);
                        form.AddField("key", key);
                        form.AddField("pwd", pwd);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion

            #region BindEmail
            /// <summary>
            /// Form post with p = 11; unlike the other two requests on this path, it sends no
            /// app_version.
            /// </summary>
            public static class BindEmail
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string user_no, string login_session_key, string email, string key, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(user_no, login_session_key, email, key), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public override PathType PathType => PathType.ForgotPw;
                    public int p => 11;
                    public string user_no { get; set; }
                    public string login_session_key { get; set; }
                    public string email { get; }
                    public string key { get; }

                    public Request(string user_no, string login_session_key, string email, string key)
                    {
                        this.user_no = user_no;
                        this.login_session_key = login_session_key;
                        this.email = email;
                        this.key = key;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("user_no", user_no);
                        form.AddField("login_session_key", login_session_key);
                        form.AddField("email", email);
                        form.AddField("key", key);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion
        }
        #endregion

        #region Image

        /// <summary>
        /// Uploads on the Api domain's /image path, told apart by p: 1 for ClubLogo, 2 for
        /// ClubCover, 3 for QR and 4 for Avatar. Each adds one attachment and replies with filenm.
        /// </summary>
        public static class Image
        {
            #region QRImageUpload
            public static class QRImageUpload
            {
                /// <summary>
                /// email is the first parameter, but ToForm adds it after the attachment.
                /// </summary>
                public static UniTask<ApiResultJson<Response>> PostAsync(string email, string user_no, string login_session_key, BinaryData binaryData, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(email, user_no, login_session_key, binaryData), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.Image;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 3;
                    public string user_no { get; private set; }
                    public string email { get; private set; }
                    public string login_session_key { get; private set; }
                    public BinaryData binaryData { get; private set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string email, string user_no, string login_session_key, BinaryData binaryData)
                    {
                        this.user_no = user_no;
                        this.login_session_key = login_session_key;
                        this.binaryData = binaryData;
                        this.email = email;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("user_no", user_no);
                        form.AddField("login_session_key", login_session_key);
                        form.SafeAddBinaryData(binaryData);
                        form.AddField("email", email);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public string filenm { get; set; } = string.Empty;
                }
            }
            #endregion

            #region ClubLogoImageUpload
            public static class ClubLogoImageUpload
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string user_no, string login_session_key, BinaryData binaryData, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(user_no, login_session_key, binaryData), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.Image;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 1;
                    public string user_no { get; private set; }
                    public string login_session_key { get; private set; }
                    public BinaryData binaryData { get; private set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string user_no, string login_session_key, BinaryData binaryData)
                    {
                        this.user_no = user_no;
                        this.login_session_key = login_session_key;
                        this.binaryData = binaryData;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("user_no", user_no);
                        form.AddField("login_session_key", login_session_key);
                        form.SafeAddBinaryData(binaryData);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public string filenm { get; set; } = string.Empty;
                }
            }
            #endregion

            #region ClubCoverImageUpload
            public static class ClubCoverImageUpload
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string user_no, string login_session_key, BinaryData binaryData, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(user_no, login_session_key, binaryData), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.Image;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 2;
                    public string user_no { get; private set; }
                    public string login_session_key { get; private set; }
                    public BinaryData binaryData { get; private set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string user_no, string login_session_key, BinaryData binaryData)
                    {
                        this.user_no = user_no;
                        this.login_session_key = login_session_key;
                        this.binaryData = binaryData;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("user_no", user_no);
                        form.AddField("login_session_key", login_session_key);
                        form.SafeAddBinaryData(binaryData);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public string filenm { get; set; } = string.Empty;
                }
            }
            #endregion
            #region AvatarImageUpload
            public static class AvatarImageUpload
            {
                /// <summary>
                /// img_ty is added after the attachment through the int overload of AddField.
                /// </summary>
                public static UniTask<ApiResultJson<Response>> PostAsync(string user_no, string login_session_key, int img_ty, BinaryData binaryData, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(user_no, login_session_key, img_ty, binaryData), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.Image;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 4;
                    public string user_no { get; private set; }
                    public string login_session_key { get; private set; }
                    public BinaryData binaryData { get; private set; }
                    public int img_ty { get; private set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string user_no, string login_session_key, int img_ty, BinaryData binaryData)
                    {
                        this.user_no = user_no;
                        this.login_session_key = login_session_key;
                        this.binaryData = binaryData;
                        this.img_ty = img_ty;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("user_no", user_no);
                        form.AddField("login_session_key", login_session_key);
                        form.SafeAddBinaryData(binaryData);
                        form.AddField("img_ty", img_ty);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public string filenm { get; set; } = string.Empty;
                }
            }
            #endregion
        }
        #endregion

        #region Kyc

        public static class Kyc
        {
            #region Upload
            /// <summary>
            /// Form post of seven text fields plus any number of attachments, then app_version, to
            /// PathType.Kyc with no p field.
            /// </summary>
            public static class Upload
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string user_no, string login_session_key, string name, string country, string address1, string address2, string birth, BinaryData[] binaryDatas, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(user_no, login_session_key, name, country, address1, address2, birth, binaryDatas), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.Kyc;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public string user_no { get; set; }
                    public string login_session_key { get; set; }
                    public string name { get; set; }
                    public string country { get; set; }
                    public string address1 { get; set; }
                    public string address2 { get; set; }
                    public string birth { get; set; }
                    public BinaryData[] binaryDatas { get; set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string user_no, string login_session_key, string name, string country, string address1, string address2, string birth, BinaryData[] binaryDatas)
                    {
                        this.user_no = user_no;
                        this.login_session_key = login_session_key;
                        this.name = name;
                        this.country = country;
                        this.address1 = address1;
                        this.address2 = address2;
                        this.birth = birth;
                        this.binaryDatas = binaryDatas;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("user_no", user_no);
                        form.AddField("login_session_key", login_session_key);
                        form.AddField("name", name);
                        form.AddField("country", country);
                        form.AddField("address1", address1);
                        form.AddField("address2", address2);
                        form.AddField("birth", birth);
                        // Each entry goes through SafeAddBinaryData in array order. An empty array
                        // adds no file, and a null array makes foreach throw
                        // NullReferenceException.
                        foreach (BinaryData binaryData in binaryDatas)
                        {
                            form.SafeAddBinaryData(binaryData);
                        }
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                }
            }
            #endregion
        }
        #endregion

        #region Register

        /// <summary>
        /// Registration calls on the Api domain's /register path, told apart by p 3, 4 and 11.
        /// </summary>
        public static class Register
        {
            #region SendCodeToEmail
            public static class SendCodeToEmail
            {
                /// <summary>
                /// Sends p = 3, email, platform, key and app_version; the reply's type stays empty
                /// when absent.
                /// </summary>
                public static UniTask<ApiResultJson<Response>> PostAsync(string email, int platform, string key, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(email, platform, key), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public override PathType PathType => PathType.Register;
                    public int p => 3;
                    public string email { get; }
                    public int platform { get; set; }
                    public string key { get; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string email, int platform, string key)
                    {
                        this.email = email;
                        this.platform = platform;
                        this.key = key;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("email", email);
                        form.AddField("platform", platform);
                        form.AddField("key", key);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public string type { get; set; } = string.Empty;
                }
            }
            #endregion

            #region CheckEmailVerification
            public static class CheckEmailVerification
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string code, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(code), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public override PathType PathType => PathType.Register;
                    public int p => 4;
                    public string email { get; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string email)
                    {
                        this.email = email;
                        SendRum = false;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("email", email);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    /// <summary>
                    /// Reads 0 when the reply omits it, while result keeps its -1 default.
                    /// </summary>
                    public int verify_result { get; set; }
                }
            }
            #endregion


            #region QRToken
            /// <summary>
            /// Form post with p = 11, user_no, login_session_key and app_version. The reply's token
            /// and exp_dt are strings that stay empty when absent.
            /// </summary>
            public static class QRToken
            {
                public static UniTask<ApiResultJson<Response>> PostAsync(string user_no, string login_session_key, bool showLoading = false, bool logOnFailed = true)
                {
                    return PostFormAsync<Request, Response>(new Request(user_no, login_session_key), showLoading, logOnFailed);
                }

                class Request : FormRequestBase
                {
                    public override DomainType DomainType => DomainType.Api;
                    public override PathType PathType => PathType.Register;
                    public override CertType CertType => CertType.PassWithPublicKey;
                    public int p => 11;
                    public string user_no { get; private set; }
                    public string login_session_key { get; private set; }
                    public string app_version { get; set; } = Application.version; // 앱 버전

                    public Request(string user_no, string login_session_key)
                    {
                        this.user_no = user_no;
                        this.login_session_key = login_session_key;
                    }

                    public override WWWForm ToForm()
                    {
                        WWWForm form = base.ToForm();
                        form.AddField("p", p);
                        form.AddField("user_no", user_no);
                        form.AddField("login_session_key", login_session_key);
                        form.AddField("app_version", app_version);
                        return form;
                    }
                }

                public class Response : ResponseWithResult
                {
                    public string token { get; set; } = string.Empty;
                    public string exp_dt { get; set; } = string.Empty;
                }
            }
            #endregion
        }
        #endregion


        #region Log

        #region CreateLog
        /// <summary>
        /// tryCount is the number of attempts made so far (1 on the first).
        /// </summary>
        static void CreateLog_Succeeded(string minorType, int tryCount, float duration, string uri)
        {
            // Writes an info-level HTTP Post event with state Succeeded and the properties
            // TryCount, Duration and Uri.
            Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_Http(minorType, RALVEREL.Rum.Http.Event.Post, Rum.EventState.Succeeded)
                .AddProperty("TryCount", tryCount)
                .AddProperty("Duration", duration)
                .AddProperty("Uri", uri.ToString()));
        }
        /// <summary>
        /// Same event as CreateLog_Failed but written at warning level. Both mark the state Failed
        /// and add ErrorCode and Message before TryCount, Duration and Uri.
        /// </summary>
        static void CreateLog_Warning(string minorType, int tryCount, float duration, string uri, int errorCode, string errorMessage)
        {
            Rum.RumHelper.WriteWarning(Rum.RumLogData.Create_Http(minorType, RALVEREL.Rum.Http.Event.Post, Rum.EventState.Failed)
                .AddProperty("ErrorCode", errorCode)
                .AddProperty("Message", errorMessage)
                .AddProperty("TryCount", tryCount)
                .AddProperty("Duration", duration)
                .AddProperty("Uri", uri.ToString()));
        }
        /// <summary>
        /// Error-level counterpart of CreateLog_Warning with identical properties, so the two
        /// differ only in the severity passed to RumHelper.
        /// </summary>
        static void CreateLog_Failed(string minorType, int tryCount, float duration, string uri, int errorCode, string errorMessage)
        {
            Rum.RumHelper.WriteError(Rum.RumLogData.Create_Http(minorType, RALVEREL.Rum.Http.Event.Post, Rum.EventState.Failed)
                .AddProperty("ErrorCode", errorCode)
                .AddProperty("Message", errorMessage)
                .AddProperty("TryCount", tryCount)
                .AddProperty("Duration", duration)
                .AddProperty("Uri", uri.ToString()));
        }
        #endregion
        #endregion
    }
}
