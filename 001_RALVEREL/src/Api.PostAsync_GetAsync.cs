/*
 * Sends HTTP requests through UnityWebRequest and retries a failed attempt up to
 * MaxRequestTryCount times, pausing 100 ms between attempts. Each method builds a fresh request
 * for every attempt and times it with realtimeSinceStartup. It hands the outcome to the result
 * object's Update, disposes the request, and stops at the first attempt whose result IsDone.
 * Failures go to the debug log and to telemetry through CreateLog_Warning, CreateLog_Succeeded and
 * CreateLog_Failed. The variants that take a request object send telemetry only when SendRum is
 * set. The optional PopupManager loading indicator is shown before the loop and hidden after it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace RALVEREL
{
    public static partial class Api
    {
        #region Impl
        /// <summary>
        /// The body is serialized once and reused on every attempt. When all attempts fail, tryCnt
        /// ends at MaxRequestTryCount, the number of attempts the failure log receives.
        /// </summary>
        private static async UniTask<ApiResultJson<TResp>> PostJsonAsync<TJsonReq, TResp>(TJsonReq req, bool showLoading = false, bool logOnFailed = true, [CallerMemberName] string callerName = null)
        where TJsonReq : JsonRequestBase
        where TResp : ResponseBase
        {
            //url,network
            var url = req.ToUri().OutUseCertHandler(out bool useCertHndler);
            // One result object is passed to Update after every attempt, so the caller receives
            // its state after the last attempt made.
            var result = new ApiResultJson<TResp>();

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, callerName);
            }

            //log : request
            string log = req.Serialize();
            // Only the URL is logged here; the serialized body is kept for the upload and not
            // written to the log.
            HSDebug.Log($"api_req : {typeof(TJsonReq)}\n", $"{url}");

            //retry
            float duration = 0.0f;
            // tryCnt is declared outside the loop so the final telemetry after the loop can read
            // how many attempts ran.
            int tryCnt = 0;
            for (tryCnt = 0; tryCnt < MaxRequestTryCount; ++tryCnt)
            {
                // realtimeSinceStartup is real time and ignores Time.timeScale, so durations stay
                // correct while the game is paused or slowed.
                float startTime = Time.realtimeSinceStartup;

                //create www
                var www = new UnityWebRequest(url, UnityWebRequest.kHttpVerbPOST);
                // The upload handler takes ownership of these bytes, so they are rebuilt for each
                // new request.
                var bodyRaw = new UTF8Encoding().GetBytes(log);

                //add cert handler
                if (useCertHndler)
                {
                    www.AddCert(req.CertType);
                }

                //data
                www.uploadHandler = new UploadHandlerRaw(bodyRaw);
                // DownloadHandlerBuffer keeps the whole response in memory, which lets Update read
                // the body as text.
                www.downloadHandler = new DownloadHandlerBuffer();

                // Timeout is in seconds, so with three attempts and 100 ms pauses a call can block
                // for about 30.2 seconds.
                www.timeout = 10;
                www.SetRequestHeader("Content-Type", "application/json");
                // The public key for the current flag is sent as the Authorization header on every
                // JSON post.
                www.SetRequestHeader("Authorization", Domains.PublicKey);

                //send
                try { await www.SendWebRequest(); } catch (UnityWebRequestException) { }

                // The send above catches and ignores UnityWebRequestException, which UniTask
                // throws for a failed request. A failed attempt therefore reaches this point like
                // a successful one, and only result decides its outcome.
                float endTime = Time.realtimeSinceStartup;
                // duration is overwritten on every attempt, so telemetry reports the time of the
                // last attempt, not the total across retries.
                duration = endTime - startTime;

                // Only writes a warning; a certificate failure still shows up as a ConnectionError
                // in the result.
                www.HandleCertError(req.CertType);

                //result
                result.Update(url, www);

                // Disposed after Update has copied the body, because the download handler's text
                // is no longer readable after disposal.
                www.Dispose();

                // Success breaks out before ++tryCnt, so tryCnt stays the zero-based index of the
                // attempt that worked.
                if (result.IsDone)
                {
                    HSDebug.Log($"api_resp : {typeof(TResp)}\n", $"{url}\n{result.DownloadHandlerText}");
                    break;
                }

                //loop continue
                if (logOnFailed) HSDebug.WarnLog(callerName, $"{url} {result} {tryCnt + 1}");

                // The attempt number is one-based here, so the first failure is reported as 1.
                if (req.SendRum) CreateLog_Warning(req.ToString_Short(), tryCnt + 1, duration, url.ToString(), (int)result.ErrorType, result.Error);

                // A fixed 100 ms pause, also taken after the last failed attempt before the final
                // log.
                await UniTask.Delay(100);
            }
            //log : result
            if (req.SendRum)
            {
                if (result.IsDone)
                {
                    // tryCnt is the zero-based index of the successful attempt, so adding one
                    // gives the attempt count. For example, success on the second try leaves
                    // tryCnt at 1 and reports 2.
                    CreateLog_Succeeded(req.ToString_Short(), tryCnt + 1, duration, url.ToString());
                }
                else
                {
                    // After exhausting the loop, tryCnt already equals MaxRequestTryCount, which
                    // is the attempt count, so no one is added here.
                    CreateLog_Failed(req.ToString_Short(), tryCnt, duration, url.ToString(), (int)result.ErrorType, result.Error);
                    if (logOnFailed) HSDebug.ErrLog(callerName, $"{url} {result} {tryCnt + 1}");
                }
            }

            // The loading popup is hidden only along this path; an exception thrown earlier leaves
            // it showing.
            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "");
            }

            // The result is returned whether or not any attempt succeeded, so callers must check
            // IsDone themselves.
            return result;
        }

        /// <summary>
        /// Follows the same retry and logging flow as PostJsonAsync. The difference is that
        /// UnityWebRequest.Post builds the body and its form headers from req.ToForm(), and no JSON
        /// Content-Type or Authorization header is added.
        /// </summary>
        private static async UniTask<ApiResultJson<TResp>> PostFormAsync<TFormReq, TResp>(TFormReq req, bool showLoading = false, bool logOnFailed = true, [CallerMemberName] string callerName = null)
        where TFormReq : FormRequestBase
        where TResp : ResponseBase
        {
            //url,network
            var url = req.ToUri().OutUseCertHandler(out bool useCertHndler);
            var result = new ApiResultJson<TResp>();

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, callerName);
            }

            HSDebug.Log($"api_req : {typeof(TFormReq)}\n", $"{url}");

            float duration = 0.0f;
            int tryCnt = 0;
            // ToForm is called again on every attempt, because a UnityWebRequest cannot be sent
            // twice and each new request needs its own body.
            for (tryCnt = 0; tryCnt < MaxRequestTryCount; ++tryCnt)
            {
                float startTime = Time.realtimeSinceStartup;

                //create www
                var www = UnityWebRequest.Post(url, req.ToForm());
                //add cert handler
                if (useCertHndler)
                {
                    // Certificate handling follows req.CertType exactly as in the JSON path.
                    www.AddCert(req.CertType);
                }

                www.timeout = 10;
                //send
                try { await www.SendWebRequest(); } catch (UnityWebRequestException) { }

                float endTime = Time.realtimeSinceStartup;
                duration = endTime - startTime;

                www.HandleCertError(req.CertType);

                //result
                result.Update(url, www);

                www.Dispose();

                // Unlike the JSON path, a successful response body is not logged here.
                if (result.IsDone)
                {
                    break;
                }

                //loop continue
                if (logOnFailed) HSDebug.WarnLog(callerName, $"{url} {result} {tryCnt + 1}");

                // Telemetry for each failed attempt is gated on SendRum, the same as the final
                // success or failure record below.
                if (req.SendRum) CreateLog_Warning(req.ToString_Short(), tryCnt + 1, duration, url.ToString(), (int)result.ErrorType, result.Error);

                await UniTask.Delay(100);
            }
            //log : result
            if (req.SendRum)
            {
                if (result.IsDone)
                {
                    CreateLog_Succeeded(req.ToString_Short(), tryCnt + 1, duration, url.ToString());
                }
                else
                {
                    // As in the JSON path, a failure after all attempts reports tryCnt as the
                    // attempt count.
                    CreateLog_Failed(req.ToString_Short(), tryCnt, duration, url.ToString(), (int)result.ErrorType, result.Error);
                    if (logOnFailed) HSDebug.ErrLog(callerName, $"{url} {result} {tryCnt + 1}");
                }
            }

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "");
            }

            return result;
        }

        /// <summary>
        /// 실패하면 최대 3번 시도한다.
        /// 첨부 이미지 다운로드
        /// </summary>
        public static async UniTask<ApiResultTexture> PostTextureAsync<TReq>(TReq req, bool logOnFailed = true, [CallerMemberName] string callerName = null)
        where TReq : RequestBase
        {
            // UnityWebRequestTexture.GetTexture issues a GET despite the method name. This variant
            // takes no showLoading parameter, so it never shows the loading popup.
            var url = req.ToUri().OutUseCertHandler(out bool useCertHandler);
            var result = new ApiResultTexture();

            //duration
            float duration = 0.0f;

            //retry
            int tryCnt = 0;
            for (tryCnt = 0; tryCnt < MaxRequestTryCount; ++tryCnt)
            {
                float startTime = Time.realtimeSinceStartup;

                // A new request is built on every attempt because a sent UnityWebRequest cannot be
                // sent again.
                var www = UnityWebRequestTexture.GetTexture(url);
                // The handler is chosen inline rather than through AddCert, but the mapping is the
                // same.
                www.certificateHandler = useCertHandler ? req.CertType switch
                {
                    CertType.PassWithPublicKey => new PassWithPublicKey(),
                    CertType.PassWithPublicKeyAkamai => new PassWithPublicKeyAkamai(),
                    _ => null,
                } : null;
                www.timeout = 10;

                try { await www.SendWebRequest(); } catch (UnityWebRequestException) { }

                float endTime = Time.realtimeSinceStartup;
                duration = endTime - startTime;

                www.HandleCertError(req.CertType);

                result.Update(url, www);

                // Dispose also disposes the certificate handler created above, because
                // disposeCertificateHandlerOnDispose keeps its default of true. That is why the
                // handler is rebuilt on every attempt.
                www.Dispose();

                if (result.IsDone)
                {
                    break;
                }

                //loop continue
                if (logOnFailed) HSDebug.ErrLog(callerName, $"{url} {result} {tryCnt + 1}");

                if (req.SendRum) CreateLog_Warning(req.ToString_Short(), tryCnt + 1, duration, url.ToString(), (int)result.ErrorType, result.Error);

                await UniTask.Delay(100);
            }

            // Like the other request-object variants, this one writes no final telemetry unless
            // req.SendRum is set.
            if (req.SendRum)
            {
                //log
                if (result.IsDone)
                {
                    CreateLog_Succeeded(req.ToString_Short(), tryCnt + 1, duration, url.ToString());
                }
                else
                {
                    CreateLog_Failed(req.ToString_Short(), tryCnt, duration, url.ToString(), (int)result.ErrorType, result.Error);
                    if (logOnFailed) HSDebug.WarnLog(callerName, $"{url} {result} {tryCnt + 1}");
                }
            }

            return result;
        }

        /// <summary>
        /// 이미지 다운로드
        /// </summary>
        public static async UniTask<ApiResultTexture> PostTextureAsync(Uri uri, CertificateHandler certificateHandler, bool showLoading = false, bool logOnFailed = true, [CallerMemberName] string callerName = null)
        {
            // The caller supplies the certificate handler, which may be null, and with it the
            // choice of certificate validation for this download.
            var result = new ApiResultTexture();

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, callerName);
            }

            //duration
            float duration = 0.0f;

            //retry
            int tryCnt = 0;
            for (tryCnt = 0; tryCnt < MaxRequestTryCount; ++tryCnt)
            {
                float startTime = Time.realtimeSinceStartup;

                var www = UnityWebRequestTexture.GetTexture(uri);
                www.certificateHandler = certificateHandler;
                // Keeping the caller's handler alive through the per-attempt Dispose lets the same
                // instance serve every retry. The caller keeps ownership and remains responsible
                // for disposing it.
                www.disposeCertificateHandlerOnDispose = false;
                www.timeout = 10;

                try { await www.SendWebRequest(); } catch (UnityWebRequestException) { }

                float endTime = Time.realtimeSinceStartup;
                duration = endTime - startTime;

                // No HandleCertError call is made here because there is no CertType to pass. A
                // certificate failure shows only through the result.
                result.Update(uri, www);

                www.Dispose();

                if (result.IsDone)
                {
                    break;
                }

                //loop continue
                if (logOnFailed) HSDebug.WarnLog(callerName, $"{uri} {result} {tryCnt + 1}");

                // This and the other URI-based helpers always send telemetry, because there is no
                // request object whose SendRum could turn it off.
                CreateLog_Warning(nameof(PostTextureAsync), tryCnt + 1, duration, uri.ToString(), (int)result.ErrorType, result.Error);

                await UniTask.Delay(100);
            }

            //log
            if (result.IsDone)
            {
                // Telemetry is labelled with the method name instead of a request description.
                CreateLog_Succeeded(nameof(PostTextureAsync), tryCnt + 1, duration, uri.ToString());
            }
            else
            {
                CreateLog_Failed(nameof(PostTextureAsync), tryCnt, duration, uri.ToString(), (int)result.ErrorType, result.Error);
                if (logOnFailed) HSDebug.ErrLog(callerName, $"{uri} {result} {tryCnt + 1}");
            }

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "");
            }

            return result;
        }

        /// <summary>
        /// 텍스트 다운로드
        /// </summary>
        public static async UniTask<ApiResultText> GetTextAsync(Uri uri, bool showLoading = false, bool logOnFailed = true, [CallerMemberName] string callerName = null)
        {
            // This is a plain GET with no certificate handler, so Unity's default validation
            // applies to every attempt.
            var result = new ApiResultText();

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, callerName);
            }

            //duration
            float duration = 0.0f;

            //retry
            int tryCnt = 0;
            for (tryCnt = 0; tryCnt < MaxRequestTryCount; ++tryCnt)
            {
                float startTime = Time.realtimeSinceStartup;

                // UnityWebRequest.Get attaches a DownloadHandlerBuffer, which gives Update a text
                // body to read.
                var www = UnityWebRequest.Get(uri);
                www.timeout = 10;

                try { await www.SendWebRequest(); } catch (UnityWebRequestException) { }

                float endTime = Time.realtimeSinceStartup;
                duration = endTime - startTime;

                result.Update(uri, www);

                www.Dispose();

                if (result.IsDone)
                {
                    break;
                }

                //loop continue
                if (logOnFailed) HSDebug.WarnLog(callerName, $"{uri} {result} {tryCnt + 1}");

                CreateLog_Warning(nameof(GetTextAsync), tryCnt + 1, duration, uri.ToString(), (int)result.ErrorType, result.Error);

                await UniTask.Delay(100);
            }

            //log
            if (result.IsDone)
            {
                // This always runs after the loop, so every call records success or failure in
                // telemetry.
                CreateLog_Succeeded(nameof(GetTextAsync), tryCnt + 1, duration, uri.ToString());
            }
            else
            {
                CreateLog_Failed(nameof(GetTextAsync), tryCnt, duration, uri.ToString(), (int)result.ErrorType, result.Error);
                if (logOnFailed) HSDebug.ErrLog(callerName, $"{uri} {result} {tryCnt + 1}");
            }

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "");
            }

            return result;
        }

        /// <summary>
        /// new Uri throws on a malformed string before the loading popup is shown.
        /// </summary>
        public static async UniTask<ApiResultJson<TResp>> GetAsync<TResp>(string urlString, CertificateHandler certificateHandler = null, bool showLoading = false, bool logOnFailed = true, [CallerMemberName] string callerName = null)
        where TResp : ResponseBase
        {
            // The result type is the same JSON result used by the POST helpers, so GET responses
            // are parsed into TResp the same way.
            ApiResultJson<TResp> result = new ApiResultJson<TResp>();
            var url = new Uri(urlString);
            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, callerName);
            }

            //retry
            float duration = 0.0f;
            int tryCnt = 0;
            for (tryCnt = 0; tryCnt < MaxRequestTryCount; ++tryCnt)
            {
                float startTime = Time.realtimeSinceStartup;

                var www = UnityWebRequest.Get(url);
                // A null handler keeps Unity's default certificate validation instead of clearing
                // it.
                if (certificateHandler != null)
                {
                    www.certificateHandler = certificateHandler;
                    // The handler is shared across attempts, so the per-attempt Dispose must leave
                    // it intact. The caller keeps ownership.
                    www.disposeCertificateHandlerOnDispose = false;
                }
                www.timeout = 10;

                try { await www.SendWebRequest(); } catch (UnityWebRequestException) { }

                float endTime = Time.realtimeSinceStartup;
                duration = endTime - startTime;

                result.Update(url, www);

                www.Dispose();

                if (result.IsDone)
                {
                    break;
                }

                //loop continue
                if (logOnFailed) HSDebug.WarnLog(callerName, $"{url} {result} {tryCnt + 1}");

                // With no request object, telemetry is labelled with the response type's name. For
                // example, a call with a TResp named FooResponse is reported as FooResponse.
                CreateLog_Warning(typeof(TResp).Name, tryCnt + 1, duration, url.ToString(), (int)result.ErrorType, result.Error);

                await UniTask.Delay(100);
            }

            //log
            if (result.IsDone)
            {
                CreateLog_Succeeded(typeof(TResp).Name, tryCnt + 1, duration, url.ToString());
            }
            else
            {
                CreateLog_Failed(typeof(TResp).Name, tryCnt, duration, url.ToString(), (int)result.ErrorType, result.Error);
                if (logOnFailed) HSDebug.ErrLog(callerName, $"{url} {result} {tryCnt + 1}");
            }

            if (showLoading)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "");
            }

            // The loading popup is hidden before this return. A malformed urlString throws before
            // the popup is shown, so it never stays visible from that case.
            return result;
        }

        #endregion
    }
}
