// Stand-in for UnityEngine.Networking.UnityWebRequest: real HTTP through HttpClient on a background task,
// finished on the frame thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Sends each request once, on a thread-pool task that builds its own HttpClient, attaches the
    /// upload bytes and headers, reads the response into memory while counting bytes, and packs the
    /// status, headers, body and result into an Outcome; a continuation then posts Finish to the
    /// captured frame context, where the download handler receives the body, the public result
    /// fields are set and the async operation completes. Abort and the timeout share one linked
    /// cancellation token, and m_Aborted tells the two apart in the error text.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        private readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, string> m_ResponseHeaders;
        private CancellationTokenSource m_Abort;
        private UnityWebRequestAsyncOperation m_Operation;
        private bool m_Sent;
        private bool m_Disposed;
        private long m_DownloadedBytes;
        private long m_ExpectedBytes = -1;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(Uri uri) : this() { this.uri = uri; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(Uri uri, string method) { this.uri = uri; this.method = method; }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Get(Uri uri) => Get(uri.AbsoluteUri);

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            byte[] body = formData?.data;
            if (body != null && body.Length > 0)
                request.uploadHandler = new UploadHandlerRaw(body);
            if (formData != null)
                foreach (KeyValuePair<string, string> h in formData.headers)
                    request.SetRequestHeader(h.Key, h.Value);
            return request;
        }

        public static UnityWebRequest Post(Uri uri, WWWForm formData) => Post(uri.AbsoluteUri, formData);

        public string url { get; set; }
        public Uri uri { get => url == null ? null : new Uri(url); set => url = value?.AbsoluteUri; }
        public string method { get; set; }
        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public CertificateHandler certificateHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;

        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        public ulong downloadedBytes => (ulong)Interlocked.Read(ref m_DownloadedBytes);

        public float downloadProgress
        {
            get
            {
                if (isDone) return 1f;
                if (!m_Sent) return -1f;
                long expected = Interlocked.Read(ref m_ExpectedBytes);
                return expected > 0 ? Mathf.Clamp01((float)downloadedBytes / expected) : 0f;
            }
        }

        public void SetRequestHeader(string name, string value) => m_RequestHeaders[name] = value;
        public string GetRequestHeader(string name) => m_RequestHeaders.TryGetValue(name, out string v) ? v : "";

        public string GetResponseHeader(string name)
        {
            if (m_ResponseHeaders != null && m_ResponseHeaders.TryGetValue(name, out string v)) return v;
            return null;
        }

        public Dictionary<string, string> GetResponseHeaders() => m_ResponseHeaders;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Sent) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            if (m_Disposed) throw new ObjectDisposedException(nameof(UnityWebRequest));
            m_Sent = true;
            m_Operation = new UnityWebRequestAsyncOperation(this);
            m_Abort = new CancellationTokenSource();

            // The request finishes on the frame thread (between frames), as in Unity.
            SynchronizationContext frame = Runtime.OnFrameThread ? Hosting.Player.Context : SynchronizationContext.Current;
            // Finish is posted to Hosting.Player.Context or the caller's context, but when the
            // chosen context is null it runs on a thread-pool thread, whereas Unity always
            // completes requests on its main thread.
            Task.Run(() => RunAsync(m_Abort.Token)).ContinueWith(t =>
            {
                Outcome outcome = t.Result;
                if (frame != null) frame.Post(_ => Finish(outcome), null);
                else Finish(outcome);
            }, TaskScheduler.Default);
            return m_Operation;
        }

        public void Abort()
        {
            if (isDone || m_Abort == null) return;
            m_Aborted = true;
            try { m_Abort.Cancel(); } catch (ObjectDisposedException) { }
        }

        private volatile bool m_Aborted;

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            Abort();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
            if (disposeCertificateHandlerOnDispose) certificateHandler?.Dispose();
        }

        private sealed class Outcome
        {
            public Result result;
            public string error;
            public long code;
            public byte[] body;
            public Dictionary<string, string> headers;
        }

        private void Finish(Outcome o)
        {
            responseCode = o.code;
            m_ResponseHeaders = o.headers;
            if (o.body != null && downloadHandler != null)
            {
                try { downloadHandler.ReceiveBody(o.body); }
                catch (Exception e)
                {
                    o.result = Result.DataProcessingError;
                    o.error = e.Message;
                }
            }
            error = o.error;
            result = o.result;
            isDone = true;
            if (downloadHandler != null) downloadHandler.m_Done = true;
            // Unity reports upload progress as the body is sent; here it only ever jumps to 1 when
            // the request finishes.
            if (uploadHandler != null) uploadHandler.progress = 1f;
            m_Operation.Complete();
        }

        private async Task<Outcome> RunAsync(CancellationToken abort)
        {
            var o = new Outcome();
            CancellationTokenSource timeoutCts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            var linked = CancellationTokenSource.CreateLinkedTokenSource(abort, timeoutCts.Token);
            // Redirects are always followed, up to the HttpClientHandler limit of 50, and there is
            // no redirectLimit, unlike Unity, where it defaults to 32.
            var handler = new HttpClientHandler { AllowAutoRedirect = true, UseCookies = false };
            // With a CertificateHandler it alone decides (Unity semantics); without one, .NET's normal validation.
            CertificateHandler cert = certificateHandler;
            bool certRejected = false;
            handler.ServerCertificateCustomValidationCallback = (msg, c, chain, errors) =>
            {
                bool ok = cert != null ? c != null && cert.ValidateCertificateNative(c.RawData) : errors == SslPolicyErrors.None;
                if (!ok) certRejected = true;
                return ok;
            };
            using var client = new HttpClient(handler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), url);
                byte[] upload = uploadHandler?.data;
                if (upload != null)
                {
                    var content = new ByteArrayContent(upload);
                    string type = GetRequestHeader("Content-Type");
                    if (string.IsNullOrEmpty(type)) type = uploadHandler.contentType ?? "application/octet-stream";
                    content.Headers.TryAddWithoutValidation("Content-Type", type);
                    request.Content = content;
                }
                foreach (KeyValuePair<string, string> h in m_RequestHeaders)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) continue;
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value))
                        request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }

                using HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, linked.Token);
                o.code = (long)response.StatusCode;
                o.headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers) o.headers[h.Key] = string.Join(", ", h.Value);
                foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers) o.headers[h.Key] = string.Join(", ", h.Value);
                if (response.Content.Headers.ContentLength.HasValue)
                    Interlocked.Exchange(ref m_ExpectedBytes, response.Content.Headers.ContentLength.Value);

                var stream = await response.Content.ReadAsStreamAsync(linked.Token);
                // The whole body is buffered here and given to the download handler only in
                // Finish, whereas Unity feeds handlers such as DownloadHandlerScript chunk by
                // chunk as data arrives.
                var ms = new System.IO.MemoryStream();
                var buffer = new byte[81920];
                int n;
                while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, linked.Token)) > 0)
                {
                    ms.Write(buffer, 0, n);
                    Interlocked.Add(ref m_DownloadedBytes, n);
                }
                o.body = ms.ToArray();

                if (o.code >= 400)
                {
                    o.result = Result.ProtocolError;
                    o.error = "HTTP/1.1 " + o.code + " " + response.ReasonPhrase;
                }
                else o.result = Result.Success;
            }
            catch (OperationCanceledException)
            {
                o.result = Result.ConnectionError;
                o.error = m_Aborted ? "Request aborted" : "Request timeout";
                o.body = null;
            }
            catch (Exception e)
            {
                o.result = Result.ConnectionError;
                o.error = DescribeError(e, certRejected);
                o.body = null;
            }
            finally
            {
                linked.Dispose();
                timeoutCts.Dispose();
            }
            return o;
        }

        private static string DescribeError(Exception e, bool certRejected)
        {
            if (certRejected) return "SSL CA certificate error";
            for (Exception x = e; x != null; x = x.InnerException)
            {
                if (x is AuthenticationException) return "Unable to complete SSL connection";
                if (x is SocketException se)
                {
                    if (se.SocketErrorCode == SocketError.HostNotFound || se.SocketErrorCode == SocketError.NoData || se.SocketErrorCode == SocketError.TryAgain)
                        return "Cannot resolve destination host";
                    return "Cannot connect to destination host";
                }
            }
            if (e is UriFormatException || e is InvalidOperationException) return "Malformed URL";
            return "Cannot connect to destination host";
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        public UnityWebRequest webRequest { get; }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => GetTexture(uri, false);
        public static UnityWebRequest GetTexture(Uri uri) => GetTexture(uri.AbsoluteUri, false);
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) =>
            new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(!nonReadable), null);
    }
}
