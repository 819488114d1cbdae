// Stand-in for Best HTTP (the Unity HTTP client asset): a GET over .NET's HttpClient, run on a
// task; the request's State reaches Finished, Error, TimedOut or ConnectionTimedOut. Nothing is
// cached: every request goes to the network.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP
{
    // Initial and Processing come before the final states: callers wait while State < Finished.
    public enum HTTPRequestStates { Initial, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public static class HTTPManager
    {
        internal static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
        internal static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(60);
        static HttpClient client;

        internal static HttpClient Client
        {
            get
            {
                lock (typeof(HTTPManager))
                {
                    if (client == null)
                        client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = ConnectTimeout }) { Timeout = Timeout.InfiniteTimeSpan };
                    return client;
                }
            }
        }

        public static void Setup() { HttpClient c = Client; }
    }

    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
        public string Message { get; internal set; }
        public byte[] Data { get; internal set; }
        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }
        public bool IsSuccess { get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; } }
    }

    public class HTTPRequest
    {
        readonly Uri uri;
        readonly bool isKeepAlive;
        readonly OnRequestFinishedDelegate callback;
        volatile HTTPRequestStates state = HTTPRequestStates.Initial;
        volatile int downloaded, downloadLength;

        public HTTPRequest(Uri uri) : this(uri, true, false, null) { }
        /// <summary>
        /// disableCache is ignored. In Best HTTP it keeps the request away from the response cache;
        /// here nothing is ever cached.
        /// </summary>
        public HTTPRequest(Uri uri, bool isKeepAlive, bool disableCache, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            this.isKeepAlive = isKeepAlive;
            this.callback = callback;
        }

        public HTTPRequestStates State { get { return state; } }
        public HTTPResponse Response { get; private set; }
        public Exception Exception { get; private set; }
        public int Downloaded { get { return downloaded; } }
        public int DownloadLength { get { return downloadLength; } }

        public HTTPRequest Send()
        {
            state = HTTPRequestStates.Processing;
            Task.Run(Run);
            return this;
        }

        async Task Run()
        {
            HTTPRequestStates final;
            using (CancellationTokenSource timeout = new CancellationTokenSource(HTTPManager.RequestTimeout))
            {
                try
                {
                    // Every request is a GET; Best HTTP's request can also take other methods and
                    // a body.
                    HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, uri);
                    message.Headers.ConnectionClose = !isKeepAlive;
                    using (HttpResponseMessage reply = await HTTPManager.Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, timeout.Token))
                    {
                        downloadLength = (int)(reply.Content.Headers.ContentLength ?? 0);
                        MemoryStream data = new MemoryStream();
                        using (Stream body = await reply.Content.ReadAsStreamAsync(timeout.Token))
                        {
                            byte[] buffer = new byte[16384];
                            int n;
                            while ((n = await body.ReadAsync(buffer, 0, buffer.Length, timeout.Token)) > 0)
                            {
                                data.Write(buffer, 0, n);
                                downloaded = (int)data.Length;
                            }
                        }
                        Response = new HTTPResponse { StatusCode = (int)reply.StatusCode, Message = reply.ReasonPhrase ?? "", Data = data.ToArray() };
                    }
                    final = HTTPRequestStates.Finished;
                }
                catch (Exception e)
                {
                    // Our own token ran out: the request took too long; a time-out before that was the connection's.
                    Exception = e;
                    if (timeout.IsCancellationRequested) final = HTTPRequestStates.TimedOut;
                    else if (IsTimeOut(e)) final = HTTPRequestStates.ConnectionTimedOut;
                    else final = HTTPRequestStates.Error;
                }
            }
            state = final;
            if (callback != null) callback(this, Response);
        }

        static bool IsTimeOut(Exception e)
        {
            for (; e != null; e = e.InnerException)
                if (e is TimeoutException || e is OperationCanceledException) return true;
            return false;
        }
    }
}

namespace BestHTTP.Caching
{
    public class HTTPCacheMaintananceParams
    {
        public HTTPCacheMaintananceParams(TimeSpan deleteOlder, ulong maxCacheSize) { }
    }

    // The cache stays empty (requests are not stored), so there is nothing to keep up or clear.
    public static class HTTPCacheService
    {
        public static string CacheFolder { get { return Path.Combine(Path.GetTempPath(), "QuasaRel", "HTTPCache"); } }
        /// <summary>
        /// This always returns 0, HasEntity always returns false, and the delete, clear and
        /// maintenance calls do nothing, whereas Best HTTP reports and manages the responses it has
        /// stored on disk.
        /// </summary>
        public static ulong GetCacheSize() { return 0; }
        public static bool HasEntity(Uri uri) { return false; }
        public static bool DeleteEntity(Uri uri, bool removeFromLibrary) { return false; }
        public static void BeginClear() { }
        public static void BeginMaintainence(HTTPCacheMaintananceParams maintananceParam) { }
    }
}
