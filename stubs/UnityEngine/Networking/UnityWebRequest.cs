// Stand-in for UnityEngine.Networking and WWW: real HTTP through System.Net.Http. A request runs in the background from
// SendWebRequest (or new WWW); the next frame waits for it (up to its timeout) and then completes it on the main thread,
// so runs stay repeatable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    internal static class Http
    {
        internal static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };
        static readonly List<Action> pending = new List<Action>();
        static bool hooked;

        // each tracked request is completed at the start of the next frame
        internal static void Track(Action complete)
        {
            lock (pending)
            {
                pending.Add(complete);
                if (!hooked) { hooked = true; EngineLoop.BeforeFrame += Poll; }
            }
        }
        static void Poll()
        {
            Action[] now;
            lock (pending) now = pending.ToArray();
            foreach (var p in now)
            {
                lock (pending) pending.Remove(p);
                try { p(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal sealed class Result
        {
            public long code;
            public byte[] body;
            public string reason, networkError;
            public Dictionary<string, string> headers = new Dictionary<string, string>();
        }

        internal static async Task<Result> Send(string method, string url, byte[] body, string contentType, Dictionary<string, string> headers, int timeoutSeconds, CancellationToken abort)
        {
            var r = new Result();
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(abort);
            if (timeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            try
            {
                using var msg = new HttpRequestMessage(new HttpMethod(method), url);
                if (body != null)
                {
                    msg.Content = new ByteArrayContent(body);
                    if (contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                foreach (var h in headers)
                    if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value)) msg.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using var resp = await Client.SendAsync(msg, cts.Token).ConfigureAwait(false);
                r.code = (long)resp.StatusCode;
                r.reason = resp.ReasonPhrase;
                r.body = await resp.Content.ReadAsByteArrayAsync(cts.Token).ConfigureAwait(false);
                foreach (var h in resp.Headers.Concat(resp.Content.Headers)) r.headers[h.Key] = string.Join(", ", h.Value);
            }
            catch (OperationCanceledException) { r.networkError = abort.IsCancellationRequested ? "Request aborted" : "Request timeout"; }
            catch (HttpRequestException e) { r.networkError = e.InnerException?.Message ?? e.Message; }
            catch (Exception e) { r.networkError = e.Message; }
            return r;
        }

        internal static Result Wait(Task<Result> t)
        {
            try { t.Wait(); return t.Result; }
            catch (Exception e) { return new Result { networkError = e.GetBaseException().Message }; }
        }
    }

    public class DownloadHandler : IDisposable
    {
        protected byte[] m_Data;
        public bool isDone { get; internal set; }
        public byte[] data => GetData();
        public string text => GetText();
        protected virtual byte[] GetData() => m_Data;
        protected virtual string GetText() { var d = GetData(); return d == null ? "" : Encoding.UTF8.GetString(d); }
        internal virtual void Receive(byte[] body) { m_Data = body; isDone = true; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        internal void Done() => Finish();
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbHEAD = "HEAD", kHttpVerbDELETE = "DELETE";

        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        Dictionary<string, string> responseHeaders;
        readonly CancellationTokenSource abort = new CancellationTokenSource();
        UnityWebRequestAsyncOperation op;

        public string url { get; set; }
        public Uri uri { get => new Uri(url); set => url = value.AbsoluteUri; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// Stored but never passed to HttpClient, so redirects follow the handler's own limit,
        /// while Unity stops after this many.
        /// </summary>
        public int redirectLimit { get; set; } = 32;
        /// <summary>
        /// Stored but ignored here, as is useHttpContinue below; the request is always sent the way
        /// HttpClient chooses.
        /// </summary>
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool isDone { get; private set; }
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError || result == Result.DataProcessingError;
        public bool isHttpError => result == Result.ProtocolError;
        public bool isModifiable => op == null;
        /// <summary>
        /// -1 before sending and 0 while in flight, then 1 once done, with nothing in between;
        /// Unity reports progress as bytes arrive. The same holds for uploadProgress.
        /// </summary>
        public float downloadProgress => isDone ? 1f : op == null ? -1f : 0f;
        public float uploadProgress => isDone ? 1f : op == null ? -1f : 0f;
        public ulong downloadedBytes { get; private set; }
        public ulong uploadedBytes { get; private set; }

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(Uri uri) { url = uri.AbsoluteUri; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        { this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Get(Uri uri) => Get(uri.AbsoluteUri);
        public static UnityWebRequest Post(string uri, string postData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (!string.IsNullOrEmpty(postData))
                r.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(EscapeURL(postData))) { contentType = "application/x-www-form-urlencoded" };
            return r;
        }
        public static string EscapeURL(string s) => WWW.EscapeURL(s);
        public static string UnEscapeURL(string s) => WWW.UnEscapeURL(s);

        public void SetRequestHeader(string name, string value) => headers[name] = value;
        public string GetRequestHeader(string name) => headers.TryGetValue(name, out var v) ? v : null;
        public string GetResponseHeader(string name) => responseHeaders != null && responseHeaders.TryGetValue(name, out var v) ? v : null;
        public Dictionary<string, string> GetResponseHeaders() => responseHeaders;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (op != null) throw new InvalidOperationException("UnityWebRequest has already been sent");
            op = new UnityWebRequestAsyncOperation { webRequest = this };
            result = Result.InProgress;
            var task = Http.Send(method, url, uploadHandler?.data, uploadHandler?.contentType, headers, timeout, abort.Token);
            Http.Track(() => Complete(Http.Wait(task)));
            return op;
        }
        [Obsolete] public UnityWebRequestAsyncOperation Send() => SendWebRequest();

        void Complete(Http.Result r)
        {
            if (isDone) return;
            responseHeaders = r.headers;
            if (r.networkError != null) { result = Result.ConnectionError; error = r.networkError; }
            else
            {
                responseCode = r.code;
                downloadedBytes = (ulong)(r.body?.Length ?? 0);
                uploadedBytes = (ulong)(uploadHandler?.data?.Length ?? 0);
                try { downloadHandler?.Receive(r.body); result = r.code >= 400 ? Result.ProtocolError : Result.Success; }
                catch (Exception e) { result = Result.DataProcessingError; error = e.Message; }
                if (result == Result.ProtocolError) error = "HTTP/1.1 " + r.code + " " + r.reason;
            }
            isDone = true;
            op.Done();
        }

        public void Abort() { abort.Cancel(); }
        public void Dispose()
        {
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        Http.Result res;
        public string url { get; }
        public bool isDone => res != null;
        /// <summary>
        /// Jumps from 0 to 1 when the response is picked up, with no partial progress in between.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public override bool keepWaiting => !isDone;
        public byte[] bytes => res?.body ?? new byte[0];
        public string text => res?.body == null ? "" : Encoding.UTF8.GetString(res.body);
        public string error => res == null ? null : res.networkError ?? (res.code >= 400 ? res.code + " " + res.reason : null);
        public Dictionary<string, string> responseHeaders => res?.headers ?? new Dictionary<string, string>();
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }

        public WWW(string url) : this(url, null, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string>(), "POST") { }
        WWW(string url, byte[] postData, Dictionary<string, string> headers, string method)
        {
            this.url = url;
            headers = headers ?? new Dictionary<string, string>();
            headers.TryGetValue("Content-Type", out var ct);
            var h = headers.Where(kv => kv.Key != "Content-Type").ToDictionary(kv => kv.Key, kv => kv.Value);
            var task = Http.Send(method ?? "GET", url, postData, ct ?? (postData != null ? "application/x-www-form-urlencoded" : null), h, 0, CancellationToken.None);
            Http.Track(() => res = Http.Wait(task));
        }

        public static string EscapeURL(string s)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "-_.!*'()".IndexOf(c) >= 0) sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) => s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' '));
        public void Dispose() { }
    }
}
