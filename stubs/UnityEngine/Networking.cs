// Stand-in for the game engine's web requests (UnityEngine.Networking), not the engine itself:
// real HTTP, done when SendWebRequest returns, so a coroutine waiting on it resumes at the next frame.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        string _url;
        HttpContent _body;
        public DownloadHandler downloadHandler;
        public bool isNetworkError, isHttpError;
        public string error;

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest { _url = uri, _body = new FormUrlEncodedContent(formData.fields), downloadHandler = new DownloadHandler() };
        }

        internal static UnityWebRequest get(string uri, DownloadHandler handler)
        {
            return new UnityWebRequest { _url = uri, downloadHandler = handler };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try {
                // Unlike the engine, where internetReachability only reports the kind of
                // connection and does not stop a request, this stub fails the request as a network
                // error when it is NotReachable.
                if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("No internet connection");
                var request = new HttpRequestMessage(_body == null ? HttpMethod.Get : HttpMethod.Post, _url) { Content = _body };
                using var response = _http.Send(request);
                var data = new MemoryStream();
                response.Content.ReadAsStream().CopyTo(data);
                downloadHandler.receive(data.ToArray());
                if ((int)response.StatusCode >= 400) {
                    isHttpError = true;
                    error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            } catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is TaskCanceledException || e is UriFormatException) {
                isNetworkError = true;
                error = e.Message;
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        public void Dispose() { _body?.Dispose(); }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        public byte[] data { get; private set; } = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(data); } }
        internal virtual void receive(byte[] bytes) { data = bytes; }
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        readonly string _url;
        public Texture2D texture { get; private set; }
        public DownloadHandlerTexture(string url) { _url = url; }

        internal override void receive(byte[] bytes)
        {
            base.receive(bytes);
            // Nothing is drawn: the texture keeps the bytes' address as its name.
            texture = new Texture2D(0, 0) { name = _url };
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return UnityWebRequest.get(uri, new DownloadHandlerTexture(uri)); }
    }
}
